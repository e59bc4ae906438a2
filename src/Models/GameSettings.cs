/*
 * Player options: sound and music start off, and the side menu starts on the left.
 */
namespace BattelstarDistenyUI.Models
{
    public class GameSettings
    {
        public bool SoundOn { get; set; }
        public bool MusicOn { get; set; }
        public bool SideMenuOnLeft { get; set; } = true;
    }
}
