internal sealed partial class TransportReferences
{
    /// <summary>
    /// The reference fields, _emailObject included, use ReferenceKind (no ReferenceValue type
    /// exists in this version).
    /// </summary>
    private TransportReferences.ReferenceKind _emailObject;

    /// <summary>
    /// Every ReferenceKind field reads as Undefined until assigned, because an enum's default is
    /// the member whose value is 0.
    /// </summary>
    private TransportReferences.ReferenceKind _referenceObject;

    private string _addField;

    private TransportReferences.ReferenceKind _recipientCC;

    private TransportReferences.ReferenceKind _recipientBCC;

    private string _recipientEmail;

    private string _recipientEmailCC;

    /// <summary>
    /// An int, not a ReferenceKind, so it starts at 0 and accepts any integer.
    /// </summary>
    private int _prefixSubject;

    private string _specificSubject;

    private string _specificBody;

    private string _reference1;

    private string _reference2;

    private string _reference3;

    private string _receipt;

    private string _pickupAddressExternalCode;

    private string _deliveryAddressExternalCode;

    private string _attachmentFile;

    private string _additionalValue1;

    private string _additionalValue2;

    private TransportReferences.ReferenceKind _attachmentFileReference;

    private string _additionalValue3;

    private string _additionalValue4;

    /// <summary>
    /// Backed by int with values 0 to 5. Casting any other int still compiles and yields an unnamed
    /// value, so a switch over this type can meet values outside these six.
    /// </summary>
    public enum ReferenceKind : int
    {
        Undefined = 0,
        /// <summary>
        /// These named values share their names with the _reference1, _reference2, _reference3,
        /// _receipt and _pickupAddressExternalCode string fields.
        /// </summary>
        Reference1 = 1,
        Reference2 = 2,
        Reference3 = 3,
        Receipt = 4,
        PickupAddressExternalCode = 5
    }
}
