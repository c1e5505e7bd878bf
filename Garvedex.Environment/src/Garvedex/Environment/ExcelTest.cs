/*
 * Checks whether Excel can be created through COM by starting a hidden instance, then quitting and
 * releasing it again. Test reports only success or failure, while TestNew also tells apart an
 * Excel that is not registered from one that fails to start or shut down.
 */
using System;

namespace Garvedex.Environment
{
    public class ExcelTest : IInstallTest
    {
        // Test: Check if excel in installed.
        public bool Test()
        {
            string strMessgeString = String.Empty;
            Microsoft.Office.Interop.Excel.Application excel = null;
            try
            {
                // A failure to create the COM object or to set Visible, for example when no class
                // is registered for this CLSID, makes the method return false.
                excel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                excel.Visible = false;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on both the success and failure paths; Quit and the release each have their
                // own empty catch, so a shutdown failure never changes the result.
                if (excel != null)
                {
                    try
                    {
                        excel.Quit();
                    }
                    catch
                    { }

                    try
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(excel);
                    }
                    catch
                    {                       
                    }                    
                }
            }

            return true;
        }


        /// <summary>
        /// check whether Excel is available: 0 = available, 1 = could not be started, 2 = not installed
        /// </summary>
        public int TestNew()
        {
            int result = 0; 

            Microsoft.Office.Interop.Excel.Application excel = null;
            try
            {
                Microsoft.Office.Interop.Excel.Application instance = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                instance.Visible = false;
                excel = instance;
            }
            catch
            {         
                // Creation failed; this may be replaced by 2 below when no Excel ProgID is
                // registered.
                result = 1;
            }
            finally
            {
                if (excel != null)
                {
                    try
                    {
                        excel.Quit();
                    }
                    catch
                    {
                        // A failure while quitting or releasing also yields 1, even though
                        // creation worked.
                        result = 1;
                    }                    

                    try
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(excel);
                    }
                    catch
                    {
                        result = 1;
                    }
                }
            }

            // Checked last, so it overrides an earlier 1: when the ProgID is not registered the
            // result is 2 regardless of the steps above.
            Type officeType = Type.GetTypeFromProgID("Excel.Application");
            if (officeType == null)
                result = 2;

            return result;
        }
    }
}
