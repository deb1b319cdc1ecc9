// Small working replacement of the NativeUI menu library, with only the members the scripts call.
// Menus take the menu keys pressed this frame from the stand-in host, and are "drawn" by printing
// the menu on screen when it opens or its cursor or a list value changes.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ScriptHookVDotNet;

namespace NativeUI
{
    public delegate void ItemSelectEvent(UIMenu sender, UIMenuItem selectedItem, int index);

    public class UIMenuItem
    {
        internal readonly string Text;
        internal UIMenu Submenu;

        public UIMenuItem(string text)
        {
            Text = text;
        }

        internal virtual string Show()
        {
            return Text;
        }
    }

    public class UIMenuListItem : UIMenuItem
    {
        private readonly List<dynamic> items;

        public UIMenuListItem(string text, List<dynamic> items, int index) : base(text)
        {
            this.items = items;
            Index = index;
        }

        public int Index { get; set; }

        internal void Move(int step)
        {
            Index = (Index + step + items.Count) % items.Count;
        }

        internal override string Show()
        {
            return Text + " < " + items[Index] + " >";
        }
    }

    public class UIMenu
    {
        private readonly string title;
        private readonly string subtitle;
        private readonly List<UIMenuItem> items = new List<UIMenuItem>();
        internal UIMenu Parent;
        private int cursor;
        private bool visible;
        private int openedAt;
        private string drawn;

        public UIMenu(string title, string subtitle)
        {
            this.title = title;
            this.subtitle = subtitle;
        }

        public event ItemSelectEvent OnItemSelect;

        internal string Title
        {
            get { return title; }
        }

        /// <summary>A menu opened during a frame takes keys from the next frame on.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                bool opens = value && !visible;
                if (opens) openedAt = Host.CurrentFrame;
                if (!value) drawn = null;
                visible = value;
                if (opens) Draw();
            }
        }

        public void AddItem(UIMenuItem item)
        {
            items.Add(item);
        }

        internal void Process()
        {
            if (openedAt < Host.CurrentFrame && items.Count > 0)
            {
                var item = items[cursor];
                if (Host.WasPressed(Keys.Up)) cursor = (cursor + items.Count - 1) % items.Count;
                if (Host.WasPressed(Keys.Down)) cursor = (cursor + 1) % items.Count;
                if (item is UIMenuListItem && Host.WasPressed(Keys.Left)) ((UIMenuListItem)item).Move(-1);
                if (item is UIMenuListItem && Host.WasPressed(Keys.Right)) ((UIMenuListItem)item).Move(1);
                if (Host.WasPressed(Keys.Return))
                {
                    if (OnItemSelect != null) OnItemSelect(this, item, cursor);
                    if (item.Submenu != null)
                    {
                        Visible = false;
                        item.Submenu.Visible = true;
                    }
                }
            }
            if (openedAt < Host.CurrentFrame && Host.WasPressed(Keys.Back))
            {
                Visible = false;
                if (Parent != null) Parent.Visible = true;
            }
            if (Visible) Draw();
        }

        private void Draw()
        {
            var screen = "menu: " + title + " / " + subtitle + string.Concat(items.Select((item, i) =>
                "\n  " + (i == cursor ? "> " : "  ") + item.Show()));
            if (screen == drawn) return;
            drawn = screen;
            Host.Print(screen);
        }
    }

    public class MenuPool
    {
        private readonly List<UIMenu> menus = new List<UIMenu>();

        public void Add(UIMenu menu)
        {
            menus.Add(menu);
        }

        /// <summary>Adds a new menu to this pool, opened by a new item of that text in the parent.</summary>
        public UIMenu AddSubMenu(UIMenu menu, string text)
        {
            var item = new UIMenuItem(text);
            menu.AddItem(item);
            var submenu = new UIMenu(menu.Title, text);
            submenu.Parent = menu;
            item.Submenu = submenu;
            Add(submenu);
            return submenu;
        }

        public void ProcessMenus()
        {
            foreach (var menu in menus.ToList())
            {
                if (menu.Visible) menu.Process();
            }
        }
    }
}
