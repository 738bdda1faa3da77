/*
 * Empty view model with only a parameterless constructor.
 */
namespace SystemTrayApplication
{
	public class MainWindowViewModel
	{
		public MainWindowViewModel()
		{
		}
	}
    
}
