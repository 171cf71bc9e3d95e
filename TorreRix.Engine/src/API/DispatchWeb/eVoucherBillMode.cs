namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Voucher billing modes whose numbers are set by hand and are not sequential.
  /// </summary>
  public enum eVoucherBillMode
  {
    NoVoucher = 88,
    ChargedAtLaterDateVoucher = 85,
    VoucherCredit = 66,
    VirtualVoucherCredit = 86,
  }
}
