/*
 * The two places rule settings can come from: Global or Local.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings
{
	public enum RulesLocation
	{
		Global,
		Local
	}
}
