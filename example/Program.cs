using System;
using System.Collections;

// Does the game's part: hands the server reply in the first argument to Utility and prints
// each key and value of the table that comes back, one a line.
public static class Program {

	public static void Main ( string[] args ) {
		Hashtable handle = Utility.OnServletReponse(true, args[0]);
		foreach (DictionaryEntry entry in handle) {
			Console.WriteLine(entry.Key + ": " + entry.Value);
		}
	}
}
