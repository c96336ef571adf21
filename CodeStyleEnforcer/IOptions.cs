/*
 * Options page contract: load, load defaults, save, and expose the hosting control.
 */
using System.Windows.Forms;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	public interface IOptions
	{
		void LoadData();
		void LoadDefaultData();
		void SaveData();
		Control Control { get; }
	}
}
