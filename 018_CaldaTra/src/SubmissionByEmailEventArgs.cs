/*
 * Event data for an email submission: address, format and optional payload bytes.
 */
namespace CaldaTra;

public class SubmissionByEmailEventArgs : EventArgs
{
    public string Address;

    public SubmissionFormat Format;

    public byte[]? Data;
}
