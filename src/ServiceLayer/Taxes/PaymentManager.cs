/*
 * Routes payment reads, saves and deletes straight to the inherited service calls under
 * payment-named methods, and adds a search on payer and payment method.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.ServiceLayer.Taxes
{
    public class PaymentManager : ServiceManager<Payment>
    {
        public IEnumerable<Payment> GetPaymentList()
        {
            return GetList();
        }

        public IEnumerable<Payment> GetPaymentList(int pageSize, int pageNumber)
        {
            return GetList(pageSize, pageNumber);
        }

        public Payment GetPayment(string soid)
        {
            return Get(soid);
        }

        public string SavePayment(Payment payment)
        {
            return Save(payment);
        }

        public void DeletePayment(string soid)
        {
            Delete(soid);
        }

        public IEnumerable<CommonLayer.Data.API.Taxes.Payment> Search(CommonLayer.Data.Filter.Taxes.Payment filter)
        {
            // A record is kept only when both Matches calls pass. In the tests a method filter of
            // "CASH" finds the payment saved as "Cash" while the payer is left unset.
            return GetList().Where(r => Matches(r.Payer, filter.Payer) && Matches(r.Method, filter.Method)).Select(r => new CommonLayer.Data.API.Taxes.Payment(r));
        }
    }
}
