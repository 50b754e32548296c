/*
 * Stores prepared lab orders through an Entity Framework context over a SQLite database, scoped to
 * a doctor by the Lanr and Bsnr pair. New orders get AdditionalRequestAvailable set to true, and
 * the two read queries split a doctor's orders by that flag. Adding and deleting only stage
 * changes on the shared context, which nothing writes to the database until SaveChanges runs. The
 * context stays open until Dispose.
 */
using fenlaNex.Connect.Jalrefen.Transform.Storage.Models;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using System.Data.Entity;
using System.Linq;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Repository
{
    public class OrderRepository : System.IDisposable
    {
        DataContext context; 
        public OrderRepository(string sqliteDatabasePath)
        {
            context = new DataContext(sqliteDatabasePath);
        }

        /// <summary>
        /// Deletion relies on the order's navigation collections being loaded and tracked by this
        /// context, as they are for orders returned by the queries below.
        /// </summary>
        public void DeleteOrder(MOrder order)
        {
            context.Patients.Remove(order.Patient);

            // Each result's requests are staged for removal before the results that own them.
            foreach (var result in order.Results)
            {
                context.Requests.RemoveRange(result.Requests);
            }

            context.Results.RemoveRange(order.Results);
            context.Orders.Remove(order);
        }

        /// <summary>
        /// Both read methods start from this query. It eager-loads the patient, the results with
        /// their requests, and the attachments, so the whole graph can be read or deleted. An order
        /// matches only when both Lanr and Bsnr equal the doctor's.
        /// </summary>
        private IQueryable<MOrder> getOrdersForDoctor(DoctorInformation doctor)
        {
            // include all referenced objects
            return context.Orders
                .Include(x => x.Patient)
                .Include(x => x.Results.Select(y => y.Requests))
                .Include(x => x.Attachments)
                .Where(x => x.DoctorLanr == doctor.Lanr && x.DoctorBsnr == doctor.Bsnr);
        }

        public MOrder[] GetOrdersForDoctorForPolling(DoctorInformation doctor)
        {
            // Newly added orders land here, because AddOrderForDoctor sets the flag to true.
            return getOrdersForDoctor(doctor).Where(x => x.AdditionalRequestAvailable == true).ToArray();
        }

        public MOrder[] GetOrdersForDoctorsForFinalProcessing(DoctorInformation doctor)
        {
            // This is the complement of the polling query, so each order of the doctor appears in
            // exactly one of the two.
            return getOrdersForDoctor(doctor).Where(x => x.AdditionalRequestAvailable == false).ToArray();
        }

        /// <summary>
        /// A null diagnosis, ICD-10 list or attachment list becomes an empty array. Insurance,
        /// Patient, Address and Pregnancy are read without null checks, so all of them must be
        /// present. InsurantNumber comes from the insurance data but is stored on the patient.
        /// </summary>
        public MOrder AddOrderForDoctor(DoctorInformation doctor, string token, OrderPrepare order)
        {
            var result = context.Orders.Add(new MOrder
            {
                AccountType = order.Order.Insurance.AccountType,
                AdditionalRequestAvailable = true,
                BillingVknr = order.Order.Insurance.BillingVKNR,
                DiagnosisAsList = order.Order.Diagnosis == null ? new string[0] : order.Order.Diagnosis.ToArray(),
                DoctorLanr = doctor.Lanr,
                DoctorBsnr = doctor.Bsnr,
                DmpIdentifier = order.Order.DmpIdentifier,
                ExclusionNumber = order.Order.ExclusionNumber,
                ExpiryDate = order.Order.Insurance.LastReadTimeOfInsuranceCard,
                HealthInsuranceName = order.Order.Insurance.HealthInsuranceName,
                HealthInsuranceNumber = order.Order.Insurance.HealthInsuranceNumber,
                Icd10CodesAsList = order.Order.Icd10Codes == null ? new string[0] : order.Order.Icd10Codes.ToArray(),
                InsuranceType = order.Order.Insurance.InsuranceType,
                Patient = new MPatient
                {
                    City = order.Patient.Address.City,
                    DateOfBirth = order.Patient.DateOfBirth,
                    Firstname = order.Patient.Firstname,
                    Gender = order.Patient.Gender,
                    ExternalPatientId = order.Patient.ExternalPatientId,
                    InsurantNumber = order.Order.Insurance.InsurantNumber,
                    Lastname = order.Patient.Lastname,
                    PregnancyCycle = order.Order.Pregnancy.DurationInDays,
                    PregnancyWeek = order.Order.Pregnancy.DurationInWeeks,
                    Street = order.Patient.Address.Street,
                    Zip = order.Patient.Address.Zip,
                    Title = order.Patient.Title
                },
                Attachments = order.Attachments?.Select(attachment => new MOrderAttachment
                {
                    Name = attachment.Name,
                    Data = attachment.Data
                }).ToArray()
                ?? new MOrderAttachment[0],
                Token = token
            });

            // The returned entity is tracked but reaches the database only after SaveChanges.
            return result;
        }

        public void SaveChanges()
        {
            context.SaveChanges();
        }

        #region IDisposable Support

        private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.

        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing. The context is released only when disposing is true.
            if (!disposedValue)
            {
                if (disposing)
                {
                    context.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The public Dispose has already released the context, so finalization is skipped.
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
