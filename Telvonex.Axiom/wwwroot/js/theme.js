// Theme and body-scroll helpers imported by ThemeProvider, Modal and ConfirmDialog.
const query = window.matchMedia("(prefers-color-scheme: dark)");

export function getSystemTheme() {
    return query.matches ? "dark" : "light";
}

export function onSystemThemeChange(dotnetRef) {
    query.addEventListener("change", e => dotnetRef.invokeMethodAsync("OnSystemThemeChanged", e.matches));
}

export function applyThemeClass(isDark) {
    document.documentElement.classList.toggle("dark", isDark);
}

export function applyAccentStyle(css) {
    document.documentElement.style.cssText = css;
}

export function lockBodyScroll() {
    document.body.style.overflow = "hidden";
}

export function unlockBodyScroll() {
    document.body.style.overflow = "";
}
