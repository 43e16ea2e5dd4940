/*
 * Keeps the launcher's tip and progress texts under fixed numeric ids; a {1} marks where
 * LanUtilC.formateStr puts a value.
 */
using System.Collections.Generic;

public class LangDefineC
{
	private static Dictionary<int, string> texts = new Dictionary<int, string>
	{
		{ 903, "The font could not be loaded." },
		{ 904, "The version file could not be loaded from the server." },
		{ 905, "The built-in version file could not be loaded." },
		{ 906, "The proto dll could not be loaded." },
		{ 907, "The game dll could not be loaded." },
		{ 910, "Checking for updates {1}%" },
		{ 911, "Reading the local version {1}%" },
		{ 912, "Reading the built-in version {1}%" },
		{ 913, "Loading the proto dll {1}%" },
		{ 914, "Loading the game dll {1}%" },
		{ 915, "Entering the game {1}%" }
	};

	public static string getValue(int id)
	{
		// An id that is not in the table throws KeyNotFoundException rather than giving null.
		return texts[id];
	}
}
