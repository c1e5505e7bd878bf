/*
 * Bundles a two-dimensional object grid with its row count and sheet name.
 */
using System;

namespace Garvedex.ViewModels
{
    public class ImHelpStruct
    {
        public object[,] valueArray {get;set;}
        public int MaxRows { get; set; }
        public String SheetName { get; set; }
    }
}
