/*
 * Lays out a fixed 2000 by 1000 screen as a 400-wide side column and a main area, each with a
 * 50-high header and footer around the content. All regions are computed once in the constructor
 * from these constant sizes.
 */
using System.Drawing;

namespace BattelstarDistenyUI.Models
{
    public class UILayout
    {

        public int TotalWidth => 2000;
        public int TotalHeight => 1000;
        public int SideWidth => 400;
        public int HeaderHeight => 50;
        public int FooterHeight => 50;

        public int MainWidth => TotalWidth - SideWidth;
        public int MainHeight => TotalHeight - HeaderHeight - FooterHeight;
        public int MainFooterTop => TotalHeight - FooterHeight;


        public Rectangle MainHeaderRegion { get; init; }
        public Rectangle MainContentRegion { get; init; }
        public Rectangle MainFooterRegion { get; init; }

        public Rectangle SideHeaderRegion { get; init; }
        public Rectangle SideContentRegion { get; init; }
        public Rectangle SideFooterRegion { get; init; }
        public SizeF MenuItem { get; set; }

        public UILayout()
        {
            //Main subsection
            MainHeaderRegion = new Rectangle(SideWidth - 1, 0, MainWidth, HeaderHeight);
            // Gives x 399, y 49 and a size of 1600 by 900, so it overlaps the side column and the
            // header by one pixel.
            MainContentRegion = new Rectangle(SideWidth - 1, HeaderHeight -1, MainWidth, MainHeight);
            // Starts at y 948 while the content ends at 949, an overlap of one pixel.
            MainFooterRegion = new Rectangle(SideWidth - 1, TotalHeight - FooterHeight -2, MainWidth, FooterHeight);

            //Side Menu subsection
            SideHeaderRegion = new Rectangle(0, 0, SideWidth, HeaderHeight);
            SideContentRegion = new Rectangle(0, HeaderHeight -1, SideWidth, MainHeight);
            SideFooterRegion = new Rectangle(0, TotalHeight - FooterHeight -2, SideWidth, FooterHeight);
            // Each menu item is 360 wide and 36 high.
            MenuItem = new SizeF(SideContentRegion.Width - 40, 36);
        }
    }
}
