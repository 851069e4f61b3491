using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace SymeZa.TalnoLinUtils.Configuration {
    /// <summary>
    /// This class controls whether the RadSpell should ignore certain text fragments: URLs, email addresses or filenames.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class FragmentIgnoreSettings : ObjectWithState
    {
        /// <summary>
        /// Every key this class writes to a state bag or dictionary carries this prefix, so the
        /// three flags cannot collide with other entries in a shared owner bag.
        /// </summary>
        private const string IgnoreKeyPrefix = "IgnoreFragments-";

        /// <summary>
        /// Shares the owner's StateBag, so these settings persist with the owner's view state.
        /// </summary>
        internal FragmentIgnoreSettings(StateBag ownerBag)
            : base(IgnoreKeyPrefix, ownerBag)
        {
        }
        
        /// <summary>
        /// This constructor is needed in order to create an instance of the FragmentIgnorSettings 
        /// in design mode ! Standalone StateBag is passed.
        /// </summary>
        public FragmentIgnoreSettings()
            : base(IgnoreKeyPrefix, new StateBag(false))
        {
            //set default values
            FileNames = true;
            // Explicit assignment stores true in the standalone bag rather than relying on the
            // getters' null fallback.
            Urls = true;
            EmailAddresses = true;
        }

        /// <summary>
        /// Values are written through the setters, so they land in the state bag and are then
        /// stored explicitly rather than left at the implicit default.
        /// </summary>
        internal void LoadFromDictionary(IDictionary source)
        {
            // Missing keys fall back to true, matching the property defaults, so an empty
            // dictionary turns every ignore option on.
            FileNames = BoolFromDictionary(source, "FileNames", true);
            Urls = BoolFromDictionary(source, "Urls", true);
            EmailAddresses = BoolFromDictionary(source, "EmailAddresses", true);
        }

        internal void SaveToDictionary(IDictionary target)
        {
            // Keys written here match those read back by LoadFromDictionary, so a save followed by
            // a load restores all three flags.
            target[IgnoreKeyPrefix + "FileNames"] = FileNames;
            target[IgnoreKeyPrefix + "Urls"] = Urls;
            target[IgnoreKeyPrefix + "EmailAddresses"] = EmailAddresses;
        }

        private bool BoolFromDictionary(IDictionary source, string name, bool defaultValue)
        {
            object value = source[IgnoreKeyPrefix + name];
            // A missing entry yields the default, but a present non-bool value throws on the cast.
            return value != null ? (bool)value : defaultValue;
        }

        #region Public properties

        /// <summary>
        /// Whether the RadSpell should check for file names and mark them as spelling errors or ignore them   
        /// </summary>
        [Category("Behavior"), NotifyParentProperty(true), DefaultValue(true)]
        [Description("Detect file names and do not mark them as spell errors.")]
        public virtual bool FileNames
        {
            get
            {
                object val = ViewState["FileNames"];
                // An unset entry reads as true, so the getter agrees with DefaultValue(true) even
                // before any value is stored.
                return (val == null) || (bool)val;
            }
            set { ViewState["FileNames"] = value; }
        }

        /// <summary>
        /// Whether the RadSpell should check for url addresses and mark them as spelling errors or ignore them   
        /// </summary>
        [Category("Behavior"), NotifyParentProperty(true), DefaultValue(true)]
        [Description("Detect URL addresses and do not mark them as spell errors.")]
        public virtual bool Urls
        {
            get
            {
                object val = ViewState["Urls"];
                return ((val == null) ||  ((bool)val)) ;
            }
            set { ViewState["Urls"] = value; }
        }

        /// <summary>
        /// Whether the RadSpell should check for email addresses and mark them as spelling errors or ignore them        
        /// </summary>
        [Category("Behavior"), NotifyParentProperty(true), DefaultValue(true)]
        [Description("Detect email addresses and do not mark them as spell errors.")]
        public virtual bool EmailAddresses
        {
            get
            {
                object val = ViewState["EmailAddresses"];
                return ((val == null) || ((bool)val));
            }
            set { ViewState["EmailAddresses"] = value; }
        }

        #endregion

        /// <summary>
        /// Checks if all options are disabled
        /// </summary>
        internal bool DoNotIgnore()
        {
            // True only when all three flags are false; callers can then skip fragment detection
            // entirely.
            return !FileNames && !Urls && !EmailAddresses;
        }
    }
}
