/*
 * Plain mutable record of one document checkout: who holds the document, where and when it was
 * checked out, and the database, number and version it belongs to.
 */
using System;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WCheckoutInfo : IWCheckoutInfo
    {
        public string alias { get; set; }
        public string id { get; set; }
        public string app_name { get; set; }
        public string author { get; set; }
        public string checkout_comment { get; set; }
        /// <summary>
        /// The non-nullable dates stay at DateTime.MinValue when never set.
        /// </summary>
        public DateTime checkout_date { get; set; }
        public string checkout_description { get; set; }
        public DateTime checkout_due_date { get; set; }
        public string checkout_location { get; set; }
        public string checkout_path { get; set; }
        public string checkout_portable { get; set; }
        public string database { get; set; }
        public long document_number { get; set; }
        public long version { get; set; }
        public string lock_type { get; set; }
        public string in_use_by { get; set; }
        public string in_use_by_description { get; set; }
        /// <summary>
        /// Null unless set; no empty array is created by default.
        /// </summary>
        public string[] co_authors { get; set; }
    }
}
