/*
 * A node in a menu tree: a title, an optional icon, the MenuId it stands for, and child menus in
 * MenuList, which both constructors start as an empty list.
 */
using BattelstarDistenyUI.Models.Factories;

namespace BattelstarDistenyUI.Models
{
    public  class Menu
    {
        public Menu() { MenuList = new List<Menu>(); }
        public Menu(string title, MenuServices.MenuId id) {
            Title = title;
            Id = id;
            MenuList= new List<Menu>();
        }


        public string Title { get; set; }
        public List<Menu> MenuList { get; set; }
        public string? Icon { get; set; }
        public MenuServices.MenuId Id { get; set; }
    }
}
