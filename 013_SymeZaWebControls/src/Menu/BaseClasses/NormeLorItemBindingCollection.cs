namespace SymeZa.WebControls.Menu.BaseClasses {
    using System.Web.UI;

    /// <summary>
    /// The menu's DataBindings: NormeLorItemBinding entries kept in view state with the menu.
    /// </summary>
    public sealed class NormeLorItemBindingCollection : StateManagedCollection {

        internal NormeLorItemBindingCollection(NormeLor owner) {}

        /// <summary>
        /// A dirty entry saves all its values, not only those set after tracking began.
        /// </summary>
        protected override void SetDirtyObject(object o) {
            ((NormeLorItemBinding)o).SetDirty();
        }
    }
}
