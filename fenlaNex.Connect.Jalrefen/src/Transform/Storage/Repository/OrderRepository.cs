/*
 * Stores and reads doctors' orders in one SQLite file through a DataContext it creates and owns.
 * AddOrderForDoctor and AddOrder add orders with AdditionalRequestAvailable set. Orders are read
 * back per doctor, split by that flag into polling and final-processing sets, and DeleteOrder
 * removes them with their dependent rows. Except for AddOrder, changes stay pending in the context
 * until SaveChanges is called, and Dispose releases the context and its connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Models;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Repository
{
    public class OrderRepository : IDisposable
    {
        private DataContext context;

        public OrderRepository(string sqliteDatabasePath)
        {
            context = new DataContext(sqliteDatabasePath);
        }

        /// <summary>
        /// Only marks rows for deletion: the patient, every request of each result, the results and
        /// the order. The order should come from this repository's context, as the Get methods
        /// return it, so EF already tracks it.
        /// </summary>
        public void DeleteOrder(MOrder order)
        {
            context.Patients.Remove(order.Patient);

            foreach (MOrderResult result in order.Results)
            {
                context.Requests.RemoveRange(result.Requests);
            }

            context.Results.RemoveRange(order.Results);
            context.Orders.Remove(order);
        }

        /// <summary>
        /// Loads the patient, the results with their requests, and the attachments in the same
        /// query; log data is not included. Both Lanr and Bsnr must match.
        /// </summary>
        private IQueryable<MOrder> getOrdersForDoctor(DoctorInformation doctor) => context.Orders
            .Include(x => x.Patient)
            .Include(x => x.Results.Select(y => y.Requests))
            .Include(x => x.Attachments)
            .Where(x => x.DoctorLanr == doctor.Lanr && x.DoctorBsnr == doctor.Bsnr);

        public MOrder[] GetOrdersForDoctorForPolling(DoctorInformation doctor) => getOrdersForDoctor(doctor)
            .Where(x => x.AdditionalRequestAvailable == true)
            .ToArray();

        /// <summary>
        /// The complement of the polling set: same doctor, flag false.
        /// </summary>
        public MOrder[] GetOrdersForDoctorsForFinalProcessing(DoctorInformation doctor) => getOrdersForDoctor(doctor)
            .Where(x => x.AdditionalRequestAvailable == false)
            .ToArray();

        /// <summary>
        /// Only adds the new order to the context and returns that tracked entity; nothing is
        /// written until SaveChanges. A null diagnosis, null ICD-10 codes or null attachments
        /// become empty, so Diagnosis is stored as an empty string. order.Patient.Address,
        /// order.Order.Insurance and order.Order.Pregnancy must not be null. PregnancyCycle takes
        /// the duration in days and PregnancyWeek the duration in weeks.
        /// </summary>
        public MOrder AddOrderForDoctor(DoctorInformation doctor, string token, OrderPrepare order) => context.Orders.Add(new MOrder
        {
            AccountType = order.Order.Insurance.AccountType,
            AdditionalRequestAvailable = true,
            BillingVknr = order.Order.Insurance.BillingVKNR,
            DiagnosisAsList = order.Order.Diagnosis == null ? new string[] { } : order.Order.Diagnosis.ToArray(),
            DoctorLanr = doctor.Lanr,
            DoctorBsnr = doctor.Bsnr,
            DmpIdentifier = order.Order.DmpIdentifier,
            ExclusionNumber = order.Order.ExclusionNumber,
            ExpiryDate = order.Order.Insurance.LastReadTimeOfInsuranceCard,
            HealthInsuranceName = order.Order.Insurance.HealthInsuranceName,
            HealthInsuranceNumber = order.Order.Insurance.HealthInsuranceNumber,
            Icd10CodesAsList = order.Order.Icd10Codes == null ? new string[] { } : order.Order.Icd10Codes.ToArray(),
            InsuranceType = order.Order.Insurance.InsuranceType,
            Patient = new MPatient()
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
            Attachments = order.Attachments?.Select(attachment => new MOrderAttachment()
            {
                Name = attachment.Name,
                Data = attachment.Data,
            })?.ToArray() ?? new MOrderAttachment[] {},
            Token = token,
        });

        /// <summary>
        /// Stores the order at once. Like the orders of AddOrderForDoctor it starts with
        /// AdditionalRequestAvailable set, so polling picks it up.
        /// </summary>
        public void AddOrder(MOrder order)
        {
            order.AdditionalRequestAvailable = true;
            context.Orders.Add(order);
            context.SaveChanges();
        }

        public void SaveChanges() => context.SaveChanges();

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// disposedValue makes repeated calls do nothing. Disposing the context also disposes its
        /// SQLite connection, which the context owns.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
