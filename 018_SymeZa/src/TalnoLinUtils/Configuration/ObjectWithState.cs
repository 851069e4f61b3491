using System.Web.UI;

namespace SymeZa.TalnoLinUtils.Configuration
{
    /// <summary>
    /// A settings object that keeps its values in its owner's StateBag under its own key prefix:
    /// ViewState["Urls"] is the owner's "IgnoreFragments-Urls".
    /// </summary>
    public class ObjectWithState
    {
        private PrefixedState viewState;

        internal ObjectWithState(string prefix, StateBag bag)
        {
            viewState = new PrefixedState(prefix, bag);
        }

        internal PrefixedState ViewState
        {
            get { return viewState; }
        }

        internal class PrefixedState
        {
            private string prefix;
            private StateBag bag;

            internal PrefixedState(string prefix, StateBag bag)
            {
                this.prefix = prefix;
                this.bag = bag;
            }

            public object this[string key]
            {
                get { return bag[prefix + key]; }
                set { bag[prefix + key] = value; }
            }
        }
    }
}
