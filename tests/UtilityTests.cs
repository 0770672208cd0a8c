/*
 * Checks Utility's reply handling with xUnit: each test builds a reply string, passes it to
 * OnServletReponse or JsonParsing, and asserts on what comes back. The tests share no state and
 * need no call order.
 */
using System.Collections;
using Xunit;

public class UtilityTests {

	[Fact]
	public void LoginReplyGivesUsernameAndUserIdAsStrings () {
		Hashtable handle = Utility.OnServletReponse(true, "{\"action\":\"login\",\"username\":\"ann\",\"userId\":7}");

		Assert.Equal("login", handle["action"]);
		Assert.Equal("ann", handle["username"]);
		// The reply carries userId as the number 7, yet the table is expected to hold the string
		// "7".
		Assert.Equal("7", handle["userId"]);
	}

	[Fact]
	public void JsonParsingFindsAKeysValueAndNullForAMissingKey () {
		string reply = "{\"action\":\"createGame\",\n\"gameId\":12}";

		// A newline sits between the pairs here, and gameId must still come back as the number 12.
		Assert.Equal(12, Utility.JsonParsing(reply, "gameId"));
		Assert.Null(Utility.JsonParsing(reply, "userId"));
		// The gameId key follows an array of objects with their own userId keys, and 12 must still
		// be found.
		Assert.Equal(12, Utility.JsonParsing("{\"players\":[{\"userId\":1},{\"userId\":2}],\"gameId\":12}", "gameId"));
	}

	/* The keys that each action adds beside "action", as "key=value" pairs */
	[Theory]
	[InlineData("checkLogin", "\"username\":\"ann\",\"userId\":7", "username=ann,userId=7")]
	[InlineData("createGame", "\"gameId\":12", "gameId=12")]
	[InlineData("checkValidUser", "\"accessLevel\":2,\"userId\":7", "accessLevel=2,userId=7")]
	[InlineData("registerFacebook", "\"userId\":7", "userId=7")]
	[InlineData("setUserNickname", "\"success\":true", "success=True")]
	[InlineData("register", "\"userId\":7", "")]
	public void EachActionAddsItsOwnKeys ( string action, string fields, string expected ) {
		Hashtable handle = Utility.OnServletReponse(true, "{\"action\":\"" + action + "\"," + fields + "}");

		// RemoveEmptyEntries turns the empty expected text of the "register" row into no pairs, so
		// only "action" is expected.
		string[] pairs = expected.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(action, handle["action"]);
		// The added one counts the "action" key itself.
		Assert.Equal(pairs.Length + 1, handle.Count);
		foreach (string pair in pairs) {
			string[] keyValue = pair.Split('=');
			// Values are compared as text, so a JSON true is expected as "True".
			Assert.Equal(keyValue[1], handle[keyValue[0]]);
		}
	}

	[Fact]
	public void ErrorTextSkipsTheActionsKeys () {
		Hashtable handle = Utility.OnServletReponse(true, "{\"errorText\":\"Wrong password\",\"action\":\"login\"}");

		// Only the error text and the action are expected, none of the login keys.
		Assert.Equal(2, handle.Count);
		Assert.Equal("Wrong password", handle["errorText"]);
		Assert.Equal("login", handle["action"]);
	}

	[Fact]
	public void FailedRequestIsStoredUnderErrorAlone () {
		string reply = "{\"action\":\"login\",\"username\":\"ann\"}";
		DictionaryEntry entry = (DictionaryEntry)Assert.Single(Utility.OnServletReponse(false, reply));

		Assert.Equal("Error", entry.Key);
		Assert.Equal(reply, entry.Value);
	}

	[Fact]
	public void EmptyReplyGivesEmptyMessageAsErrorText () {
		Hashtable handle = Utility.OnServletReponse(true, string.Empty);

		// One more entry beside errorText is expected, which this test leaves unchecked.
		Assert.Equal(2, handle.Count);
		Assert.Equal("Empty Message!!", handle["errorText"]);
	}
}
