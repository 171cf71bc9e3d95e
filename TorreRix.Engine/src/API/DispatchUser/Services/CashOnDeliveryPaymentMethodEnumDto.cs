/*
 * Cash-on-delivery payment method; None is -1, so Cheque takes 0.
 */
namespace TorreRix.Engine.API.DispatchUser.Services
{
    public enum CashOnDeliveryPaymentMethodEnumDto
    {
        None = -1,
        Cheque = 0,
        Cash = 1,
        Draft = 2,
        CreditCard = 3
    }
}
