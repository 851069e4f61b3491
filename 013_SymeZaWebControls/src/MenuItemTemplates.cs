/*
 * Keeps an ordered, typed list of MenuTemplate objects on top of CollectionBase, with an optional
 * back-reference to a NormeLor parent. Templates can be reached by integer position or by a string
 * matched against each template's ID. IndexOf turns either kind of key into a position, and both
 * the indexer's getter and setter depend on it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;

namespace SymeZa.WebControls
{

    [ToolboxItem(false)]
    public class MenuItemTemplates : CollectionBase
    {

        /// <summary>
        /// Set by the parameterized constructor or by ParentMenu; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private NormeLor _Parent;

        /// <summary>
        /// Gets or sets ParentMenu.
        /// </summary>
        [Description("Contains reference to the parent r.a.d.menu instance.")]
        public NormeLor ParentMenu
        {
            get {
                return _Parent;
            }
            set
            {
                _Parent = value;
            }
        }

        public MenuItemTemplates(NormeLor parent)
        {
            _Parent = parent;
        }

        public MenuItemTemplates()
        {
        }

        /// <summary>
        /// If a string key matches no ID, IndexOf gives -1, and the List access then throws instead
        /// of returning null.
        /// </summary>
        public MenuTemplate this[object obj]
        {
            // Provide the string index capability like [0] and [value].
            get {
                return (MenuTemplate)this.List[IndexOf(obj)];
            }
            set {
                List[IndexOf(obj)] = value;
            }
        }

        public void Add(MenuTemplate MenuTemplate)
        {
            // Inserting at List.Count appends, so this behaves like AddRange for a single item.
            List.Insert(List.Count, MenuTemplate);
        }

        public void AddRange(params MenuTemplate[] MenuItemTemplates)
        {
            foreach (MenuTemplate menuTemplate in MenuItemTemplates)
            {
                this.List.Add(menuTemplate);
            }
        }

        public void Clear()
        {
            List.Clear();
        }

        public bool Contains(MenuTemplate MenuTemplate)
        {
            if (List.IndexOf(MenuTemplate) != -1) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the number of key-and-value pairs contained in the <see cref="MenuItemTemplates"/> collection instance.
        /// </summary>
        [Description("Gets the number of key-and-value pairs contained in the MenuItemTemplates collection instance.")]
        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>
        /// An int key is returned unchanged, with no range check, so a bad position only fails
        /// later when the List is accessed.
        /// </summary>
        public int IndexOf(object obj)
        {
            if (obj is int) {
                return (int)obj;
            }
            if (obj is string) {
                // Scans in list order and the first match wins, e.g. with ID "a" at positions 1
                // and 3 the result is 1.
                for (int i = 0; i < List.Count; i++) {
                    // Uses case-sensitive ordinal string equality.
                    if (((MenuTemplate)List[i]).ID == obj.ToString()) {
                        return i;
                    }
                }
                return -1;
            }
            throw new ArgumentException("You may use only a string or an integer as index in the MenuItemTemplates collection.");
        }

        internal void Insert(int index, MenuTemplate MenuTemplate)
        {
            List.Insert(index, MenuTemplate);
        }

        public void Remove(MenuTemplate MenuTemplate)
        {
            List.Remove(MenuTemplate);
        }

        public void RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

    }

}
