/*
 * Models a bar of up to five ProgressSegment items for a view to bind to; SetProgress makes
 * completed segments transparent and leaves the rest opaque.
 */
using System.ComponentModel;
using System.Security;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

namespace SystemTrayApplication
{
  public class SegmentedProgressBar : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public int MaxSegments { get; private set; }

    private ObservableCollection<ProgressSegment> segments;
    public ObservableCollection<ProgressSegment> Segments
    {
      get { return segments; }
      private set
      {
        segments = value;
        RaisePropertyChanged("Segments");
      }
    }
    
    public SegmentedProgressBar(int numberOfSegments)
    {
      MaxSegments = 5;
      
      // Caps the count at five: asking for 8 gives five segments and MaxSegments 5, asking for 3
      // gives three and MaxSegments 3; zero or a negative count adds no segments.
      if (numberOfSegments > MaxSegments)
        numberOfSegments = MaxSegments;
      else
        MaxSegments = numberOfSegments;

      Segments = new ObservableCollection<ProgressSegment>();
      for (int i = 0; i < numberOfSegments; i++)
      {
        Segments.Add(new ProgressSegment());
      }
    }

    public void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    public void SetProgress(int segmentsCompleted)
    {
      for (int i = 0; i < Segments.Count; i++)
      {
          // With five segments and segmentsCompleted 2, segments 0 and 1 get opacity 0 and
          // segments 2 to 4 get 1.
          Segments[i].Opacity = (i < segmentsCompleted) ? 0 : 1;
      }
      RaisePropertyChanged("Segments");
    }
  }
}
