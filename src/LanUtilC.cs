public class LanUtilC
{
	// parts[0] with each {i} replaced by parts[i].
	public static string formateStr(string[] parts)
	{
		string str = parts[0];
		for (int i = 1; i < parts.Length; i++)
		{
			str = str.Replace("{" + i + "}", parts[i]);
		}
		return str;
	}

	public static string StringProfile(string[] parts)
	{
		return string.Concat(parts);
	}
}
