/*
 * Empty EventArgs subclass that carries no data beyond the event itself.
 */
namespace CaldaTra;

public class DocumentSignedArgs : EventArgs
{
}
