namespace BattelstarDistenyUI.Models.JavaScriptObjects
{
    /// <summary>
    /// An SVG element's viewBox, as the JS function getSvgViewBox returns it.
    /// </summary>
    public record ViewBox(float X, float Y, float Width, float Height);

    /// <summary>
    /// An element's place and size on screen, as the JS function getBoundingBox returns it.
    /// </summary>
    public record BoundingClientRect(float X, float Y, float Width, float Height);

    public static class Helper
    {
        /// <summary>
        /// The pointer's place inside the box, scaled from the box's size on screen to the view
        /// box's width and height; the view box's X and Y are not added.
        /// </summary>
        public static (float svgX, float svgY) GetSvgLocation(ViewBox viewBox, BoundingClientRect box, float clientX, float clientY)
        {
            return ((clientX - box.X) * viewBox.Width / box.Width,
                    (clientY - box.Y) * viewBox.Height / box.Height);
        }
    }
}
