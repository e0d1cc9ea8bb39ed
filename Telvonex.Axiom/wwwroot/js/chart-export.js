// Downloads the chart's <svg> inside container as an .svg file or, drawn on a canvas, as a .png.
function svgText(container) {
    const svg = container.querySelector("svg");
    const clone = svg.cloneNode(true);
    clone.setAttribute("xmlns", "http://www.w3.org/2000/svg");
    return { text: new XMLSerializer().serializeToString(clone), box: svg.getBoundingClientRect() };
}

function download(href, name) {
    const a = document.createElement("a");
    a.href = href;
    a.download = name;
    a.click();
}

export function exportSvg(container, fileName) {
    const { text } = svgText(container);
    const url = URL.createObjectURL(new Blob([text], { type: "image/svg+xml" }));
    download(url, fileName + ".svg");
    URL.revokeObjectURL(url);
}

export function exportPng(container, fileName) {
    const { text, box } = svgText(container);
    const img = new Image();
    img.onload = () => {
        const canvas = document.createElement("canvas");
        canvas.width = box.width * 2;
        canvas.height = box.height * 2;
        const ctx = canvas.getContext("2d");
        ctx.scale(2, 2);
        ctx.drawImage(img, 0, 0, box.width, box.height);
        download(canvas.toDataURL("image/png"), fileName + ".png");
    };
    img.src = "data:image/svg+xml;charset=utf-8," + encodeURIComponent(text);
}
