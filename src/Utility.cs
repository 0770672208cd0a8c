/*
 * Turns a text reply from the backend into a Hashtable of string fields that callers read by key.
 * OnServletReponse stores the raw text under "Error" when the request failed. Otherwise it uses
 * JsonParsing to pull "errorText" and "action" and then the fields tied to that action.
 * JsonParsing returns the value of the first matching property name or null when it is absent.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class Utility : MonoBehaviour {

	public static bool internal_tutorial;
	public static string servletURL = "https://www.game-backend.example/w3x/actions";
	public static int db_userId = -1, db_gameId = -1;
	public static string db_username = string.Empty;
	public static bool internal_provaccia = true;




	public static Hashtable OnServletReponse ( bool success, string JSON ) 
	{
		Hashtable handle = new Hashtable();

		if ( success == false ) 
		{
			handle.Add("Error", JSON);
		}
		else {
			object text = string.Empty;
			string textParsed = string.Empty;
			bool errorFound = false;

			// errorText is read first, and when it is present the action branches below are
			// skipped, though "action" is still recorded.
			text = JsonParsing(JSON, "errorText");
			if ( text != null ) {
				textParsed = text.ToString();
				handle.Add("errorText", textParsed);
				errorFound = true;
			}

			// After this, textParsed holds the action, or the error text if no action came; if
			// neither field exists it stays empty and no branch matches.
			text = JsonParsing(JSON, "action");
			if ( text != null ) {
				textParsed = text.ToString();
				handle.Add("action", textParsed);
			}
			
			
			 
			// Each action copies only its own fields as strings, for example "createGame" adds
			// "gameId"; "register", "endGame" and "setEvent" only log.
			if (!errorFound) {
				/* LOGIN */
				if (textParsed == "login") {
					Debug.Log("LOGIN " + textParsed);
					text = JsonParsing(JSON, "username");
					handle.Add("username", text.ToString());
					text = JsonParsing(JSON, "userId");
					handle.Add("userId", text.ToString());
				}
				/* REGISTER */
				else if (textParsed == "register") {
					Debug.Log("REGISTER " + textParsed);
				}
				/* CREATE GAME */
				else if (textParsed == "createGame") {
					Debug.Log("CREATE GAME " + textParsed);
					text = JsonParsing(JSON, "gameId");
					handle.Add("gameId", text.ToString());
				}
				/* END GAME */
				else if (textParsed == "endGame") {
					Debug.Log("END GAME " + textParsed);
				}
				/* SET EVENT */
				else if (textParsed == "setEvent") {
					Debug.Log("SET EVENT " + textParsed);
				}
				/* CHECK LOGIN */
				else if (textParsed == "checkLogin") {
					Debug.Log("CHECK LOGIN " + textParsed);
					text = JsonParsing(JSON, "username");
					handle.Add("username", text.ToString());
					text = JsonParsing(JSON, "userId");
					handle.Add("userId", text.ToString());
				}
				/* CHECK VALID USER */
				else if (textParsed == "checkValidUser") {
					text = JsonParsing(JSON, "accessLevel");
					handle.Add("accessLevel", text.ToString());
					text = JsonParsing(JSON, "userId");
					handle.Add("userId", text.ToString());
				}
				/* REGISTER USER FROM FACEBOOK */
				else if (textParsed == "registerFacebook") {
					text = JsonParsing(JSON, "userId");
					handle.Add("userId", text.ToString());
				}

				/* SET USER NICKNAME */
				else if (textParsed == "setUserNickname") {
					text = JsonParsing(JSON, "success");
					handle.Add("success", text.ToString());
				}
 
			}
		}
		return handle;
	}

	public static object JsonParsing ( string message, string word ) {
		object search = null;

		// An empty message yields this string rather than null.
		if ( message == string.Empty ) {
			search = "Empty Message!!";
		} else {
			/* Create a Reader to read the JSON response */
			JsonReader reader = new JsonReader(message);
			// The reader already holds the original text, so removing newlines affects only the
			// substring check below.
			message = message.Replace("\n", string.Empty);

			bool parse = false;
			string variableNameLoaded = string.Empty;
			Hashtable tmpVariables = new Hashtable();

			// A match anywhere in the text, even inside a value, still triggers the full parse.
			if ( message.Contains(word) ) {
				/* Parsing the received JSON */
				while (reader.Read()) 
				{
					// The token read right after a property name is stored as its value; names
					// from any nesting depth share one flat table, so a repeated name keeps its
					// last value.
					if (parse) {
						parse = false;
						tmpVariables[variableNameLoaded] = reader.Value;
						variableNameLoaded = string.Empty;
					}
					if (reader.Token.ToString() == "PropertyName") {
						parse = true;
						variableNameLoaded = reader.Value.ToString();
					}
				}
								
			}
			foreach (string key in tmpVariables.Keys) {
				if ( key == word ) {
					search = tmpVariables[key];
				}
			}
		}
		return search;

	}


}
