/*
 * Holds the rows shown in a request window and the row the user picked. Both setters raise
 * PropertyChanged only when a different reference arrives. FillTable, with or without a type ID,
 * fetches rows from LaboratoryHelper and assigns them through ItemList so that bound views
 * refresh.
 */
using System.Collections.Generic;
using Garvedex.Data;
using Garvedex.Environment;
using System.ComponentModel;

namespace Garvedex.ViewModels
{
    public class RequestViewModel : INotifyPropertyChanged
    {
        private GetPatientTissueAliquotStudy_Result m_requested;
        private List<GetPatientTissueAliquotStudy_Result> m_list = new List<GetPatientTissueAliquotStudy_Result>();
        private LaboratoryHelper m_laboratoryHelper = new LaboratoryHelper();
        /// <summary>
        /// Starts with an empty delegate so the setters can raise the event without a null check
        /// when nothing is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public void FillTable()
        {
            var rs = m_laboratoryHelper.FillTabelForRequestWindow();

            ItemList = rs;
        }

        public void FillTable(int typeID)
        {
            var rs = m_laboratoryHelper.FillTabelForRequestWindow(typeID);

            ItemList = rs;
        }

        public GetPatientTissueAliquotStudy_Result Requested
        {
            get { return m_requested; }

            set
            {
                if (m_requested != value)
                {
                    m_requested = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Requested"));
                }
            }
        }

        public List<GetPatientTissueAliquotStudy_Result> ItemList
        {
            get { return m_list; }
            set
            {
                // This is a reference comparison, so assigning the same list instance raises no
                // change notice even if its contents changed.
                if(m_list != value)
                {
                    m_list = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ItemList"));
                }
            }
        }
    }
}
