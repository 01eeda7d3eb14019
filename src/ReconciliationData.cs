/*
 * Pairs a customer name with a workstation count and prints it with an optional prefix. Sort
 * orders a list by name and replaces the caller's list with the new ordered one.
 */
using System.Collections.Generic;
using System.Linq;

namespace BillingReconciliation
{
    class ReconciliationData
    {

        public string customerName;
        public int Workstations;

        public ReconciliationData()
        {

        }

        public ReconciliationData(string _customerName, int _workstations)
        {
            this.customerName = _customerName;
            this.Workstations = _workstations;
        }

        public void print(string input = "")
        {
            Master.WriteLine(input + this.customerName + ", " + this.Workstations);
        }

        public static void Sort(ref List<ReconciliationData> objs)
        {
            objs = objs.OrderBy(obj => obj.customerName).ToList();
        }
    }
}
