/*
 * A COM-visible record of a document checkout: the document, its author and application, where it
 * was checked out to, when it was checked out and when it is due, the lock type, who has it in
 * use, and any co-authors.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    [Guid("D60C7C16-4072-49BB-8855-0DEAAA07A6BF")]
    public interface IWCheckoutInfo
    {
        string alias { get; set; }
        string id { get; set; }
        string app_name { get; set; }
        string author { get; set; }
        string checkout_comment { get; set; }
        /// <summary>
        /// checkout_date and checkout_due_date are non-nullable DateTime, so an implementation with
        /// no date must use a value such as DateTime.MinValue rather than null.
        /// </summary>
        DateTime checkout_date { get; set; }
        string checkout_description { get; set; }
        DateTime checkout_due_date { get; set; }
        string checkout_location { get; set; }
        string checkout_path { get; set; }
        string checkout_portable { get; set; }
        string database { get; set; }
        long document_number { get; set; }
        long version { get; set; }
        string lock_type { get; set; }
        string in_use_by { get; set; }
        string in_use_by_description { get; set; }
        string[] co_authors { get; set; }
    }
}
