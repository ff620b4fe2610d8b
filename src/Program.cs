/*
 * Self-hosts eight service classes over HTTP. Each host's address is BaseAddress from app settings
 * with the service's .svc name appended. Hosts are opened one after another and each address is
 * printed. The main thread then blocks indefinitely so the process, and with it every host, keeps
 * running.
 */
using System;
using System.Configuration;
using System.ServiceModel.Web;
using System.Threading;

namespace PlantAndMachineryServices
{
    /// <summary>
    /// Hosts every service of the Plant and Machinery back end over HTTP at BaseAddress + its .svc name.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The value is concatenated without a separator, so it must end in a slash: a base
            // "X/" gives "X/WorkOrder.svc", while "X" gives "XWorkOrder.svc". If the key is
            // missing, only the relative .svc name remains, and new Uri throws.
            string baseAddress = ConfigurationManager.AppSettings["BaseAddress"];
            Open(typeof(AllocationService), baseAddress + "AllocationService.svc");
            Open(typeof(MasterServices), baseAddress + "MasterServices.svc");
            Open(typeof(MasterLibraryServices), baseAddress + "MasterLibraryServices.svc");
            Open(typeof(EquipmentServices), baseAddress + "EquipmentServices.svc");
            Open(typeof(OperationServices), baseAddress + "OperationServices.svc");
            Open(typeof(ServiceRequest), baseAddress + "ServiceRequest.svc");
            // The path segment is WorkOrder.svc, which does not match the class name, so clients
            // must use this segment.
            Open(typeof(WorkOrderServices), baseAddress + "WorkOrder.svc");
            Open(typeof(MaintenanceBillServices), baseAddress + "MaintenanceBillServices.svc");
            // Nothing else keeps the process alive once the hosts are open. Without this call Main
            // would return and the process would end, taking every host with it.
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Opens a WebServiceHost for one service type at one absolute address. A failure in the
        /// constructor or in Open propagates to Main and stops the remaining hosts from being
        /// opened.
        /// </summary>
        private static void Open(Type service, string address)
        {
            // The host object is not stored, so it is never closed explicitly; it stays open until
            // the process exits.
            new WebServiceHost(service, new Uri(address)).Open();
            // Runs only after Open returns, so a printed address is already listening.
            Console.WriteLine(address);
        }
    }
}
