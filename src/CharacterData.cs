/// <summary>
/// Fixed names for character IDs 0 to 2; GetDataForID indexes the array directly, so any other ID
/// throws.
/// </summary>
public class CharacterData
{
	public string Name;

	private static CharacterData[] characters =
	{
		new CharacterData { Name = "Gran" },
		new CharacterData { Name = "Gramps" },
		new CharacterData { Name = "Nana" },
	};

	public static CharacterData GetDataForID(int id)
	{
		return characters[id];
	}
}
