/// <summary>
/// Declares a parameterless Flush method for implementing types to provide.
/// </summary>
internal interface IFlushable
{
	void Flush();
}
