// Global functions the admin pages call through IJSRuntime (SiteParameters downloads and copy).
window.telvonexDownloadTextFile = function (fileName, text) {
    const url = URL.createObjectURL(new Blob([text], { type: "text/plain;charset=utf-8" }));
    const a = document.createElement("a");
    a.href = url;
    a.download = fileName;
    document.body.appendChild(a);
    a.click();
    a.remove();
    URL.revokeObjectURL(url);
};

window.telvonexCopyText = function (text) {
    return navigator.clipboard.writeText(text);
};
