/*
 * Gives callers access to payment records by delegating every request to the service-layer
 * PaymentManager. A new service object is created on each call, so no state lives in this class
 * between requests. Most methods return or perform exactly what the service does. Update writes an
 * access-log entry first and then forwards the call. The namespace prefix on service types is
 * needed because PaymentManager alone would refer to this class.
 */
using System.Collections.Generic;
using System.Linq;
using jalneLin.Filing.CommonLayer.Data.Model.Taxes;
using jalneLin.Filing.CommonLayer.Data;
using jalneLin.Filing.ServiceLayer.Taxes;
using jalneLin.Filing.CommonLayer.Core.Serialization;
using jalneLin.Filing.CommonLayer.Core.Utility;

namespace jalneLin.Filing.BusinessLayer.Taxes
{
    public class PaymentManager
    {
        public IEnumerable<Payment> GetPaymentList()
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().GetPaymentList();
        }
        
        public long GetDocumentCount()
        {
            return new ServiceLayer.Taxes.PaymentManager().GetDocumentCount();
        }
        
        /// <summary>
        /// A pageSize of 0 skips paging entirely: the whole payment list is returned and pageNumber
        /// is unused. Every other size, negative values included, is forwarded untouched.
        /// </summary>
        public List<Payment> GetPaymentList(int pageSize, int pageNumber)
        {
            if (pageSize == 0)
            {
                return GetPaymentList().ToList();
            }
            else
            {
                
                return new ServiceLayer.Taxes.PaymentManager().GetPaymentList(pageSize, pageNumber).ToList();
            }
        }
        public IEnumerable<CommonLayer.Data.API.Taxes.Payment> Search(CommonLayer.Data.Filter.Taxes.Payment filter)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().Search(filter);
        }
        
        public Payment GetPayment(string soid)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().GetPayment(soid);
        }
        
        public string SavePayment(Payment payment)
        {
            return new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().SavePayment(payment);
        }
        
        public void DeletePayment(string soid)
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().DeletePayment(soid);
        }
        /// <summary>
        /// Because the log call comes first, a failed service update still leaves its log entry
        /// behind. The ip is only logged and never reaches the service.
        /// </summary>
        public UpdateResult Update(string userName, string userSoid, string ip, string soid, string fieldName, string data)
        {
            jalneLin.Filing.ServiceLayer.Taxes.PaymentManager svc = new ServiceLayer.Taxes.PaymentManager();
            // Capture the update details in the audit log
            Log.Access.Record(userName, userSoid, ip, "Payment", soid, fieldName, data);
            return svc.Update(userName, userSoid, soid, fieldName, data);
        }
        
        public void SerializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().SerializeCollection();
        }
        
        public void DeserializeCollection()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().DeserializeCollection();

        }
        
        public void Clear()
        {
            new jalneLin.Filing.ServiceLayer.Taxes.PaymentManager().Clear();
        }
      
    }
}
