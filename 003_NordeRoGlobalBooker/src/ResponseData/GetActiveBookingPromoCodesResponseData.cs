/*
 * Promo code list response that reuses DataStampedResponse's shape and adds nothing.
 */
using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    public class GetActiveBookingPromoCodesResponseData : DataStampedResponse<List<CurrentPromoCode>>
    {
    }
}
