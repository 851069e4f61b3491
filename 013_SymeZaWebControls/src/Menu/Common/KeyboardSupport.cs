/*
 * Builds a lookup table from key names to integer key codes, filled once per instance in the
 * constructor and exposed through KeyDefinitions. Single characters are stored as typed and
 * letters in upper case. Multi-letter names are upper-cased with a fixed culture, so callers must
 * look names up in upper case.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Web;

namespace SymeZa.WebControls.Menu.Common
{
	internal class KeyboardSupport
	{
		public KeyboardSupport()
		{
			// Filling the table here means every new instance holds the full set of entries before
			// KeyDefinitions can be read.
			InitializeKeyDefinitions();
		}

		private Hashtable _keyDefinitions =new Hashtable();
		/// <summary>
		/// Returns the instance's own table rather than a copy, so entries a caller adds or removes
		/// change what later lookups see. Keys compare as exact strings: "q", "Tab" or the absent
		/// "F1" give null from the Hashtable indexer.
		/// </summary>
		public Hashtable KeyDefinitions
		{
			get
			{
				return _keyDefinitions;
			}
		}

		
		//Initialize the keydefine
		private void InitializeKeyDefinitions()
		{
			// A fixed culture keeps ToUpper from depending on the thread's current culture, so a
			// name like "Insert" becomes "INSERT" on every machine.
			CultureInfo culture = new CultureInfo("en-US");

			// Hashtable.Add throws ArgumentException on a duplicate key, so each name may appear
			// only once or the constructor fails.
			_keyDefinitions.Add("`",192);
			_keyDefinitions.Add("1",49);
			_keyDefinitions.Add("2",50);
			_keyDefinitions.Add("3",51);
			_keyDefinitions.Add("4",52);
			_keyDefinitions.Add("5",53);
			_keyDefinitions.Add("6",54);
			_keyDefinitions.Add("7",55);
			_keyDefinitions.Add("8",56);
			_keyDefinitions.Add("9",57);
			_keyDefinitions.Add("0",48);
			_keyDefinitions.Add("-",189);
			_keyDefinitions.Add("=",187);
			// This name is stored upper-cased like the other multi-letter names, so the text
			// "BACKSPACE" finds it.
			_keyDefinitions.Add("Backspace".ToUpper(culture),8);
			_keyDefinitions.Add("Tab".ToUpper(culture),9);
			_keyDefinitions.Add("Q",81);
			_keyDefinitions.Add("W",87);
			_keyDefinitions.Add("E",69);
			_keyDefinitions.Add("R",82);
			_keyDefinitions.Add("T",84);
			_keyDefinitions.Add("Y",89);
			_keyDefinitions.Add("U",85);
			_keyDefinitions.Add("I",73);
			_keyDefinitions.Add("O",79);
			_keyDefinitions.Add("P",80);
			_keyDefinitions.Add("[",219);
			_keyDefinitions.Add("]",221);
			_keyDefinitions.Add("Enter".ToUpper(culture),13);
			_keyDefinitions.Add("CapsLock".ToUpper(culture),20);
			_keyDefinitions.Add("A",65);
			_keyDefinitions.Add("S",83);
			_keyDefinitions.Add("D",68);
			_keyDefinitions.Add("F",70);
			_keyDefinitions.Add("G",71);
			_keyDefinitions.Add("H",72);
			_keyDefinitions.Add("J",74);
			_keyDefinitions.Add("K",75);
			_keyDefinitions.Add("L",76);
			_keyDefinitions.Add(";",186);
			_keyDefinitions.Add("\'",222);
			_keyDefinitions.Add("\\",220);
			_keyDefinitions.Add("Z",90);
			_keyDefinitions.Add("X",88);
			_keyDefinitions.Add("C",67);
			_keyDefinitions.Add("V",86);
			_keyDefinitions.Add("B",66);
			_keyDefinitions.Add("N",78);
			_keyDefinitions.Add("M",77);
			_keyDefinitions.Add(",",188);
			_keyDefinitions.Add(".",190);
			_keyDefinitions.Add("/",191);
			// Function key names are written already in upper case, so they need no ToUpper call.
			_keyDefinitions.Add("F2",113);
			_keyDefinitions.Add("F3",114);
			_keyDefinitions.Add("F5",116);
			_keyDefinitions.Add("F6",117);
			_keyDefinitions.Add("F7",118);
			_keyDefinitions.Add("F8",119);
			_keyDefinitions.Add("F9",120);
			_keyDefinitions.Add("F10",121);
			_keyDefinitions.Add("F11",122);
			_keyDefinitions.Add("F12",123);
			_keyDefinitions.Add("Ctrl".ToUpper(culture),17);
			_keyDefinitions.Add("Esc".ToUpper(culture),27);
			_keyDefinitions.Add("ScrollLock".ToUpper(culture),145);
			_keyDefinitions.Add("Pause".ToUpper(culture),19);
			_keyDefinitions.Add("Insert".ToUpper(culture),45);
			_keyDefinitions.Add("Delete".ToUpper(culture), 46);
			_keyDefinitions.Add("Home".ToUpper(culture), 36);
			_keyDefinitions.Add("End".ToUpper(culture),35);
			_keyDefinitions.Add("PageUp".ToUpper(culture),33);
			_keyDefinitions.Add("PageDown".ToUpper(culture),34);
			_keyDefinitions.Add("NumLock".ToUpper(culture),144);
			_keyDefinitions.Add("ArrowLeft".ToUpper(culture),37);
			_keyDefinitions.Add("ArrowRight".ToUpper(culture),39);
			_keyDefinitions.Add("ArrowUp".ToUpper(culture),38);
			_keyDefinitions.Add("ArrowDown".ToUpper(culture),40);
			_keyDefinitions.Add("Space".ToUpper(culture),32);
		}
	}
}
