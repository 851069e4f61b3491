/*
 * Declares read-only session access: keyed values, a permission flag and fragment-ignore settings.
 */
namespace SymeZa.TalnoLinUtils.Configuration
{
    internal interface IRadSession 
	{
		object this[string key] {get; }
	    bool HasPermission {get;}
        FragmentIgnoreSettings IgnoreFragments { get;}
	}
}
