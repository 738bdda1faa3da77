/*
 * Holds one segment's opacity and raises PropertyChanged on every assignment, even when the value
 * is unchanged, so a bound view redraws it; a new segment starts fully opaque.
 */
using System.ComponentModel;
using System.Security;
using System.Runtime.CompilerServices;

namespace SystemTrayApplication
{
  public class ProgressSegment : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    private float opacity;
    public float Opacity
    {
      get { return opacity; }
      set
      {
        opacity = value;
        RaisePropertyChanged("Opacity");
      }
    }

    public ProgressSegment()
    {
      Opacity = 1;
    }

    public void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
