/*
 * Exposes CommonData.SourceDataBases as a bindable property and raises PropertyChanged when a
 * different collection is assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using oHGhFsByhgvX4gt5rc5;

namespace BaseUpdateLib
{
  public class TransferClass : INotifyPropertyChanged
  {
    #region Events

    public event PropertyChangedEventHandler PropertyChanged;
    private void OnPropertyChanged(String propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion

    #region Properties

    public ObservableCollection<DataBaseNamesStruct> TransferDataBase
    {
      get { return CommonData.SourceDataBases; }
      set
      {
        // Compares collection references, not contents, so adding or removing items in the same
        // collection raises no notification here.
        if (CommonData.SourceDataBases != value)
        {
          CommonData.SourceDataBases = value;
          this.OnPropertyChanged(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(81818291 << 6 ^ 941373150));
        }
      }
    }

    #endregion
  }
}
