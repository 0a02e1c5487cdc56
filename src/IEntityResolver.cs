/// <summary>
/// Host callbacks that RALVOVOResolver forwards parser events to, plus path decoding.
/// </summary>
public interface IEntityResolver
{
	/// <summary>
	/// An empty or null result means not resolved.
	/// </summary>
	string ResolveEntity(string str1, string str2,
		string str3, string str4);

	string ResolveEntity(string str1, string str2);

	void StartEntity(string str);

	void EndEntity(string str);

	void StartDTD(string str1, string str2, string str3);

	void EndDTD();

	string FMDecodeString(string str);
}
