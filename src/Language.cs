/// <summary>
/// Six languages, each pinned to an explicit integer from 0 to 5.
/// </summary>
public enum Language
{
	Chinese = 0,
	English = 1,
	French = 2,
	Italian = 3,
	Russian = 4,
	Spanish = 5,
}
