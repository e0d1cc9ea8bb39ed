// Positions a Fixed dropdown panel against its trigger; the returned handle's dispose() stops following it.
export function anchor(trigger, panel, placement) {
    const place = () => {
        const r = trigger.getBoundingClientRect();
        const p = panel.getBoundingClientRect();
        const [v, h] = placement.split("-");
        panel.style.position = "fixed";
        panel.style.top = (v === "top" ? r.top - p.height - 4 : r.bottom + 4) + "px";
        panel.style.left = (h === "right" ? r.right - p.width : r.left) + "px";
    };
    place();
    window.addEventListener("scroll", place, true);
    window.addEventListener("resize", place);
    return {
        dispose() {
            window.removeEventListener("scroll", place, true);
            window.removeEventListener("resize", place);
        }
    };
}
