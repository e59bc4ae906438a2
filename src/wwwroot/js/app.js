// The functions the game's C# calls through IJSRuntime.

// The map's ship, where the side panels draw a copy of the same ship with the same ids.
function shipPart(id, part) {
    return document.querySelector(`#svgCanvas #${id}_${part}`) || document.getElementById(`${id}_${part}`);
}

// Turns and scales the ship's drawing about its centre; the heading and scale are kept on the element.
function setShipAxis(axis, seconds) {
    axis.style.transition = `transform ${seconds}s ease-in-out, opacity ${seconds}s ease-in-out`;
    axis.style.transform = `rotate(${axis.dataset.angle || 0}deg) scale(${axis.dataset.scale || 1})`;
    axis.style.opacity = (axis.dataset.scale ?? 1) < 1 ? 0 : 1;
}

window.getSvgViewBox = (id) => {
    const box = document.getElementById(id).viewBox.baseVal;
    return { x: box.x, y: box.y, width: box.width, height: box.height };
};

window.getBoundingBox = (id) => {
    const element = document.getElementById(id);
    if (element instanceof SVGSVGElement && element.ownerSVGElement) {
        // A nested svg's client rect bounds what it draws, gates past its edges included: its
        // viewport on screen is taken instead.
        const box = element.viewBox.baseVal, m = element.getScreenCTM();
        return { x: m.e + m.a * box.x, y: m.f + m.d * box.y, width: m.a * box.width, height: m.d * box.height };
    }
    const rect = element.getBoundingClientRect();
    return { x: rect.x, y: rect.y, width: rect.width, height: rect.height };
};

// Flies the ship so that its centre arrives at (x, y) after the seconds, facing from (lastX, lastY) to (x, y).
window.MoveShip = (id, width, height, x, y, lastX, lastY, seconds) => {
    const group = shipPart(id, "Group"), axis = shipPart(id, "Axis"), flame = shipPart(id, "FlameEffect");
    if (!group) return;
    if (x !== lastX || y !== lastY) {
        // The drawing points up, so a heading of 0 degrees faces towards -y.
        axis.dataset.angle = Math.atan2(y - lastY, x - lastX) * 180 / Math.PI + 90;
    }
    axis.style.transformOrigin = `${width / 2}px ${height / 2}px`;
    setShipAxis(axis, Math.min(seconds, 0.3));
    group.style.transition = `transform ${seconds}s linear`;
    group.style.transform = `translate(${x - width / 2}px, ${y - height / 2}px)`;
    flame.style.opacity = seconds > 0 ? 1 : 0;
    clearTimeout(flame.timer);
    flame.timer = setTimeout(() => flame.style.opacity = 0, seconds * 1000);
};

// The ship shrinks and fades into a station or gate over the seconds.
window.DockShip = (id, seconds) => {
    const axis = shipPart(id, "Axis");
    if (!axis) return;
    axis.dataset.scale = 0.1;
    setShipAxis(axis, seconds);
};

// The ship comes back out of a station or gate over the seconds.
window.UnDockShip = (id, seconds) => {
    const axis = shipPart(id, "Axis");
    if (!axis) return;
    axis.dataset.scale = 1;
    setShipAxis(axis, seconds);
};

window.ShowShip = (id, visible) => {
    const group = shipPart(id, "Group");
    if (group) group.style.visibility = visible ? "visible" : "hidden";
};

// Hands the board's mouse down, move and up to the component, with the pointer's client coordinates.
window.dragDrop = {
    init: (elementId, dotNetRef) => {
        const element = document.getElementById(elementId);
        for (const [type, method] of [["mousedown", "OnMouseDown"], ["mousemove", "OnMouseMove"], ["mouseup", "OnMouseUp"]]) {
            element.addEventListener(type, e => dotNetRef.invokeMethodAsync(method, Math.round(e.clientX), Math.round(e.clientY)));
        }
    }
};
