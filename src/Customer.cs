/*
 * Holds one customer's name and its list of subscriptions, each a product name with a count. It
 * prints them through Master.WriteLine as a dotted header line followed by one "name, count" line
 * per subscription.
 */
using System.Collections.Generic;

namespace BillingReconciliation
{
    class Customer
    {
        public string name = "";
        public List<Subscription> subscriptions = new List<Subscription>();

        public Customer(string name)
        {
            this.name = name;
        }

        public void AddSubscription(string subName, int count)
        {
            subscriptions.Add(new Subscription(subName, count));
        }

        /// <summary>
        /// Compares names by exact, case-sensitive equality and returns at the first hit.
        /// AddSubscription does not check for duplicates, so several entries may share one name.
        /// </summary>
        public bool HasSubscription(string name)
        {
            foreach (Subscription s in subscriptions)
            {
                if (s.name == name) return true;
            }

            return false;
        }

        public void Write()
        {
            Master.WriteLine(name + "....................................................");
            foreach (Subscription sub in subscriptions)
            {
                sub.Write();
            }
        }
    }


    class Subscription
    {
        public string name;
        public int count;
        public Subscription(string name, int count)
        {
            this.name = name;
            this.count = count;
        }

        public void Write()
        {
            Master.WriteLine(name + ", " + count.ToString());
        }
    }

}
