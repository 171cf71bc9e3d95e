/*
 * GetValue returns object, so callers must cast the result themselves.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239

internal interface IValidatable
{
    bool Validate();

    object GetValue();

    void Reset();
}
