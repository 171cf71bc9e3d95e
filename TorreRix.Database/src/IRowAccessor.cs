/// <summary>
/// Contract for a value holder that reports whether it is set, returns its value, and can be
/// cleared.
/// </summary>
internal interface IRowAccessor
{
	bool IsSet();
	object GetValue();
	void Clear();
}
