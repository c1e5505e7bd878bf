/*
 * Backs a user administration view by exposing the user list and the user being edited, raising
 * PropertyChanged for each bound value it changes. AddUser asks UserManagementHelper for a new
 * user and enters edit mode. SaveNewUser persists the current user and then adds its
 * responsibility. RemoveUser deletes the current user by its id. After a save or removal, the list
 * is reloaded, edit mode ends, and the resulting error id is turned into translated text in
 * ErrorText. Username, Name and Surname forward to CurrentUser, so they need it to be non-null.
 */
using System;
using System.Collections.Generic;
using Garvedex.Data;
using Garvedex.Environment;
using Garvedex.Environment.Helper;
using System.ComponentModel;

namespace Garvedex.ViewModels
{
    public class UserManagementViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starting with an empty delegate lets every setter raise the event without a null check,
        /// even when nothing is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #region original fields

        private DataUsers m_currentUser; // user that has been selected and is being edited
        private string m_errorText = string.Empty; // receives feedback on current user
        private List<DataUsers> m_users = new List<DataUsers>(); // user list
        private UserManagementHelper m_helper = new UserManagementHelper();

        #endregion

        #region original functions

        /// <summary> Constructor creates an empty current user and loads the user list. </summary>
        public UserManagementViewModel()
        {
            // Set before loading the list, so the forwarding properties have a target from
            // construction on.
            CurrentUser = new DataUsers();
            GetUsers();
        }

        #endregion

        #region properties

        /// <summary> user list </summary>
        public List<DataUsers> Users
        {
            get { return m_users; }
            set
            {
                // This is a reference comparison: assigning the same list instance raises nothing,
                // and changes made inside the list are never announced.
                if (m_users != value)
                {
                    m_users = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Users"));
                }
            }
        }

        /// <summary> user that has been selected and is being edited </summary>
        public DataUsers CurrentUser
        {
            get { return m_currentUser; }
            set
            {
                if (m_currentUser != value)
                {
                    m_currentUser = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentUser"));
                }
            }
        }

        /// <summary>
        /// Throws when CurrentUser is null, for example after AddNewUser failed in AddUser.
        /// Replacing CurrentUser raises no change for this property, nor for Name or Surname.
        /// </summary>
        public string Username
        {
            get { return CurrentUser.Username; }
            set
            {
                if (CurrentUser.Username != value)
                {
                    CurrentUser.Username = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Username"));
                }
            }
        }

        public string Name
        {
            get { return CurrentUser.Name; }
            set
            {
                if (CurrentUser.Name != value)
                {
                    CurrentUser.Name = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Name"));
                }
            }
        }

        public string Surname
        {
            get { return CurrentUser.Surname; }
            set
            {
                if (CurrentUser.Surname != value)
                {
                    CurrentUser.Surname = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Surname"));
                }
            }
        }

        /// <summary>
        /// Unlike the other fields, this is neither stored on CurrentUser nor announced through
        /// PropertyChanged.
        /// </summary>
        public string Password { get; set; }

        /// <summary> receives feedback on current user </summary>
        public string ErrorText
        {
            get { return m_errorText; }
            set
            {
                if (m_errorText != value)
                {
                    m_errorText = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ErrorText"));
                }
            }
        }

        private bool m_isEdit; // indicates if any text boxes are available for editing
        public bool IsEdit
        {
            get { return m_isEdit; }
            set
            {
                if (m_isEdit != value)
                {
                    m_isEdit = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEdit"));
                }
            }
        }
        #endregion

        #region functions
        /// <summary>
        /// creates a new user, makes it the current user and enters edit mode
        /// </summary>
        /// <returns>empty string on success, otherwise the error message</returns>
        public string AddUser()
        {
            try
            {
                // Clearing first means a failing helper call leaves no user selected. SaveNewUser
                // and RemoveUser then report code 11.
                CurrentUser = null;
                CurrentUser = m_helper.AddNewUser();
                IsEdit = true;
                return string.Empty;
            } catch(Exception ex) {
                Logger.Log(ex);
                // ErrorText receives the full exception text, while the caller gets only the
                // message.
                ErrorText = ex.ToString();
                IsEdit = false;
                return ex.Message;
            }
        }

        public void EnterEditMode() {
            IsEdit = true;
        }

        public void ExitEditMode()
        {
            IsEdit = false;
        }

        /// <summary>
        /// saves the current user and adds its responsibility
        /// </summary>
        /// <returns>the resulting error id</returns>
        public int SaveNewUser()
        {
            int errorId;
            // Code 11 means no user is selected and is shown as NoUserSelected.
            if (CurrentUser == null) { errorId = 11; }
            else errorId = m_helper.SaveUser(CurrentUser);
            // Codes below 1 count as success, and only then is the responsibility created. Its
            // code replaces the save code, so a save returning -2 followed by -1 is reported as
            // -1.
            if (errorId < 1)
            {
                errorId = m_helper.CreateResponsible(CurrentUser);
            }

            // Runs on success and failure alike, so a rejected save still reloads the list and
            // leaves edit mode.
            GetUsers();
            IsEdit = false;
            DisplayUserFeedback(errorId);
            return errorId;
        }

        /// <summary>
        /// removes the current user
        /// </summary>
        public void RemoveUser()
        {
            int errorId;
            if (CurrentUser == null) { errorId = 11; }
            else errorId = m_helper.RemoveUser(CurrentUser.UserID);
            GetUsers();
            IsEdit = false;
            DisplayUserFeedback(errorId);
        }


        public void GetUsers()
        {
            // PropertyChanged fires only when the helper returns a different list instance.
            Users = m_helper.GetUsers();
        }

        private void DisplayUserFeedback(int errorId)
        {
            // Zero and the negative codes are success messages, and 11 and 12 are specific errors.
            // Any other code, such as 5, shows the EmailError text.
            switch (errorId)
            {
                case -2: ErrorText = LanguageHelper.Translate("UserSuccessfullyCreated"); break;
                case -1: ErrorText = LanguageHelper.Translate("ResponsibilitySuccessfullyAdded"); break;
                case 0: ErrorText = LanguageHelper.Translate("ChangesSuccessfullySaved"); break;
                case 11: ErrorText = LanguageHelper.Translate("NoUserSelected"); break;
                case 12: ErrorText = LanguageHelper.Translate("UserNameTakenError"); break;
                default: ErrorText = LanguageHelper.Translate("EmailError");break;
            }   
        }
        #endregion
    }
}
