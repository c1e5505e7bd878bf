/*
 * Reads the export XML file into its data rows and its variable definitions, and turns those
 * definitions into indexed VariableStruct entries with their code lists. Each loader deserializes
 * the file on its own and returns an empty object when the path is empty or the file does not
 * exist. Message raises PropertyChanged only when its text actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;

namespace Garvedex.TPHIVextension
{
    public class Fileprocessing : INotifyPropertyChanged
    {
        private string _message;

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void OnPropertyRaised(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyRaised("Message");
                }
            }
        }

        public Data Load_XMLfile(string filepathname)
        {
            Data loadeddata = new Data();
            if (!string.IsNullOrEmpty(filepathname) && File.Exists(filepathname))
            {
                XmlHelper xhelper = new XmlHelper();
                // Deserialization errors are not caught here, so they reach the caller.
                Export xdata = xhelper.DeserializeFromFile<Export>(filepathname);
                loadeddata = xdata.data;
            }
            return loadeddata;
        }

        public Variables Load_XMLVariables(string filepathname)
        {
            Variables loadedvars = new Variables();
            if (!string.IsNullOrEmpty(filepathname) && File.Exists(filepathname))
            {
                XmlHelper xhelper = new XmlHelper();
                Export xdata = xhelper.DeserializeFromFile<Export>(filepathname);
                loadedvars = xdata.Variables;
            }
            return loadedvars;
        }

        /// <summary>
        /// When a code list is present, this returns the text of the first code whose Key equals
        /// t0, or null if none matches; otherwise it returns tt unchanged. For example, codes
        /// {"1":"yes","2":"no"} with t0 "2" give "no".
        /// </summary>
        private string GetCodeText(Variable vv, string t0, string tt)
        {
            string cotext = string.Empty;
            if (vv.Codes != null && vv.Codes.Code != null)
            {
                cotext = vv.Codes.Code.Where(x => x.Key == t0).Select(y => y.Text).FirstOrDefault();
            }
            else
            {
                cotext = tt;
            }
            return cotext;
        }

        /// <summary>
        /// Index is the zero-based position in source order, so the third variable gets 2. Null Key
        /// or Text values become empty strings, and a variable without codes gets an empty list
        /// rather than null. An empty Variable list gives an empty result, but vars itself must not
        /// be null.
        /// </summary>
        public List<VariableStruct> GetXMLVariables(Variables vars)
        {
            int indx = 0;
            List<VariableStruct> loadvars = new List<VariableStruct>();
            if (vars.Variable.Count > 0)
            {
                foreach (var v in vars.Variable)
                {
                    List<CodeStruct> codes = new List<CodeStruct>();
                    string txt = string.Empty;

                    string name = v.Name;
                    string label = v.Label;
                    string datatype = v.Type;
                    Codes codevalues = v.Codes;
                    if (codevalues != null && codevalues.Code != null && codevalues.Code.Count > 0)
                    {
                        foreach (var itm in codevalues.Code)
                        {
                            codes.Add(new CodeStruct() { Key = itm.Key??"", Value = itm.Text??"" });
                        }
                    }

                    loadvars.Add(new VariableStruct() { Index = indx, Name = name, Label = label, DataType = datatype, Codes = codes });
                    indx++;
                }
            }
            return loadvars;
        }
    }
}
