/*
 * Checks whether the aliquots drawn from a biological sample fit within the sample's amount, and
 * reports problems through the Message property. CalculateAliquotAmounts drives it: PullData reads
 * the sample's stored aliquots from SQL Server and appends one row holding the values being
 * entered. GetSampleAmounts then walks the rows, converts each aliquot amount into the sample's
 * unit with ConvertToBaseUnit and uFactor, and sums them. Every check reports by assigning
 * Message, whose setter raises PropertyChanged, and each assignment replaces the text before it.
 */
using Garvedex.Environment;
using Garvedex.Global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Garvedex.Utility
{
    /// <summary>
    /// Message is the only result callers receive from a calculation, and it keeps its last text
    /// between calls because no method here clears it.
    /// </summary>
    public class ResidueCalculation
    {
        /// <summary>
        /// Built once from the shared Definintions instance when the object is created, using
        /// Windows integrated authentication, so later changes to the current server or database
        /// are not seen by this instance.
        /// </summary>
        private string connString = string.Format("data source={0};initial catalog={1};integrated security=True;", Definintions.Instance.CurrentServer, Definintions.Instance.CurrentDatabase);
        /// <summary>
        /// Also captured at construction; PullData splices it into every table name of its query,
        /// and skips the database entirely when it is empty.
        /// </summary>
        private string dBaseName = Definintions.Instance.CurrentDatabase;

        /// <summary>
        /// Property changed event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies property changed members.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            // The event is raised only when at least one handler is attached; with none, the new
            // value is simply stored.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// message for residue calculation
        /// </summary>

        private string _Message = string.Empty;
        /// <summary>
        /// Gets or sets the residue calculation message.
        /// </summary>
        /// <value>
        /// Residue calculation message
        /// </value>
        public string Message
        {
            get { return _Message; }
            set
            {
                // Assigning the same text again raises no event, so a view is not told when an
                // identical message is produced twice in a row.
                if (_Message != value)
                {
                    _Message = value;
                    this.NotifyPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ResidueCalculation()
        {
        }

        /// <summary>
        /// Calculate the available amounts depending on Unit.
        /// </summary>
        /// <param name="rTab">The r tab with stored calculation data</param>
        /// <returns></returns>
        private double GetSampleAmounts(DataTable rTab)
        { //The residues per aliqout
            int aliqoutCount = 0;
            double resSum = 0.0;
            double SampleAmount = 0; string sampleUnit = string.Empty;
            foreach (DataRow dr in rTab.Rows)
            {
                // The count only grows on complete rows, so the sample amount and unit come from
                // the first row that passes the null checks, or from the last row if none does.
                if (aliqoutCount == 0)
                {
                    // TryParse leaves SampleAmount at 0 when Amount is null or not numeric, in
                    // which case any positive aliquot sum trips the availability check below.
                    double.TryParse(dr["Amount"].ToString(), out SampleAmount);
                    sampleUnit = dr["SampleUnit"].ToString();
                }
                double ResidueRate = 0.0;
                // A row is converted only when its sample unit, aliquot amount and aliquot unit
                // are all present; otherwise it adds nothing to the sum and leaves a message.
                if (dr["SampleUnit"] != DBNull.Value && dr["AliquotAmount"] != DBNull.Value && dr["AliquotUnit"] != DBNull.Value)
                {
                    ResidueRate = ConvertToBaseUnit(dr["SampleUnit"].ToString(), Convert.ToDouble(dr["AliquotAmount"].ToString()), dr["AliquotUnit"].ToString());
                    if (ResidueRate != Double.NaN)
                        resSum += ResidueRate;
                    aliqoutCount = aliqoutCount + 1;
                }
                else
                {
                    // The checks run in order and each one overwrites Message, so when several
                    // fields are missing the last one wins; when the selected aliquot has no ID, a
                    // sample with no stored aliquots yields a left-joined row with null aliquot
                    // columns and reports "Missing aliquot unit".
                    if (dr["SampleUnit"] == DBNull.Value)
                        Message = "Missing sample unit";
                    if (dr["AliquotAmount"] == DBNull.Value)
                        Message = "Missing aliquot amount";
                    if (dr["AliquotUnit"] == DBNull.Value)
                        Message = "Missing aliquot unit";
                }
            }
            // The sum is already in the sample's unit, so it is compared directly: for a 1 ml
            // sample with aliquots of 600 µl and 500 µl, resSum is 0.6 + 0.5 = 1.1, which exceeds
            // 1 and sets the message.
            if (resSum > SampleAmount)
                Message = " The entered amount of aliquot is not available.";
            // An empty table returns 0 and sets no message.
            return resSum;
        }

        /// <summary>
        /// Calculate ResidueRate depending on sample unit and aliquots unit
        /// </summary>
        /// <param name="SamUnit">Sample unit</param>
        /// <param name="AliAmt">Aliquots amount</param>
        /// <param name="AliUnt">Aliquots unit</param>
        /// <returns></returns>
        private double ConvertToBaseUnit(string SamUnit, double AliAmt, string AliUnt)
        {
            double ConvertedAmount = 0; object Indexof_SamUnit; object Indexof_AliUnt;
            // Despite its name this array lists volume units; "ml Plasma" is matched only as a
            // whole name and converts like ml.
            string[] ArrayConcentration = { "fl", "pl", "nl", "µl", "ml", "cl", "dl", "l", "ml Plasma" };
            string[] ArrayMass = { "fg", "pg", "ng", "µg", "mg", "g","kg" };

            // A unit counts as mass or volume if it equals a listed unit or ends with "/" plus
            // one, so a ratio such as "ng/ml" is classed by its denominator and counts as volume,
            // not mass.
            bool IsMass = ArrayMass.Any(x => SamUnit.EndsWith("/" + x) || SamUnit == x);
            bool IsVol = ArrayConcentration.Any(x => SamUnit.EndsWith("/" + x) || SamUnit == x);
            bool AliquotIsMass = ArrayMass.Any(x => AliUnt.EndsWith("/" + x) || AliUnt == x);
            bool AliquotIsVol = ArrayConcentration.Any(x => AliUnt.EndsWith("/" + x) || AliUnt == x);
            // The test fails only when both classifications differ. A g sample with an ml aliquot
            // fails here and returns 0, while a g sample with an unlisted aliquot unit passes but
            // falls through to the incompatibility message below, so ConvertedAmount stays 0.
            if ((AliquotIsMass == IsMass) || (AliquotIsVol == IsVol))
            {
                if (IsVol && AliquotIsVol) //concentration/[?]
                {
                    // When the sample unit is a ratio, only its denominator takes part in the
                    // conversion.
                    if (!string.IsNullOrEmpty(ArrayConcentration.FirstOrDefault(x => SamUnit.EndsWith("/" + x))))
                    {
                        Indexof_SamUnit = ArrayConcentration.FirstOrDefault(x => SamUnit.EndsWith("/" + x));
                        if (!string.IsNullOrEmpty(ArrayConcentration.FirstOrDefault(x => AliUnt.EndsWith("/" + x))))
                        {
                            Indexof_AliUnt = ArrayConcentration.FirstOrDefault(x => AliUnt.EndsWith("/" + x));
                            // With both units as ratios, the aliquot amount is ignored and only
                            // the factor between the denominators is returned: "ng/µl" against
                            // "ng/ml" gives 0.001 / 1 = 0.001.
                            ConvertedAmount = 1 * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                        else if (!string.IsNullOrEmpty(ArrayConcentration.FirstOrDefault(x => AliUnt == x)))
                        {
                            Indexof_AliUnt = ArrayConcentration.FirstOrDefault(x => AliUnt == x);
                            // A plain aliquot unit scales its amount: 2 ml against a "ng/µl"
                            // sample gives 2 × (1 / 0.001) = 2000.
                            ConvertedAmount = AliAmt * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                    }
                    else if (!string.IsNullOrEmpty(ArrayConcentration.FirstOrDefault(x => SamUnit == x)))
                    {
                        Indexof_SamUnit = ArrayConcentration.FirstOrDefault(x => SamUnit == x);
                        if (!string.IsNullOrEmpty(ArrayConcentration.FirstOrDefault(x => AliUnt.EndsWith("/" + x))))
                        {
                            Indexof_AliUnt = ArrayConcentration.FirstOrDefault(x => AliUnt.EndsWith("/" + x));
                            ConvertedAmount = 1 * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                        else if (!string.IsNullOrEmpty(ArrayConcentration.FirstOrDefault(x => AliUnt == x)))
                        {
                            Indexof_AliUnt = ArrayConcentration.FirstOrDefault(x => AliUnt == x);
                            ConvertedAmount = AliAmt * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                    }
                }
                else if (IsMass && AliquotIsMass) //mass/[?]
                {
                    if (!string.IsNullOrEmpty(ArrayMass.FirstOrDefault(x => SamUnit.EndsWith("/" + x))))
                    {
                        Indexof_SamUnit = ArrayMass.FirstOrDefault(x => SamUnit.EndsWith("/" + x));
                        if (!string.IsNullOrEmpty(ArrayMass.FirstOrDefault(x => AliUnt.EndsWith("/" + x))))
                        {
                            Indexof_AliUnt = ArrayMass.FirstOrDefault(x => AliUnt.EndsWith("/" + x));
                            ConvertedAmount = 1 * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                        else if (!string.IsNullOrEmpty(ArrayMass.FirstOrDefault(x => AliUnt == x)))
                        {
                            Indexof_AliUnt = ArrayMass.FirstOrDefault(x => AliUnt == x);
                            ConvertedAmount = AliAmt * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                    }
                    else if (!string.IsNullOrEmpty(ArrayMass.FirstOrDefault(x => SamUnit == x)))
                    {
                        Indexof_SamUnit = ArrayMass.FirstOrDefault(x => SamUnit == x);
                        if (!string.IsNullOrEmpty(ArrayMass.FirstOrDefault(x => AliUnt.EndsWith("/" + x))))
                        {
                            Indexof_AliUnt = ArrayMass.FirstOrDefault(x => AliUnt.EndsWith("/" + x));
                            ConvertedAmount = 1 * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                        else if (!string.IsNullOrEmpty(ArrayMass.FirstOrDefault(x => AliUnt == x)))
                        {
                            Indexof_AliUnt = ArrayMass.FirstOrDefault(x => AliUnt == x);
                            // The mass branch mirrors the volume branch using the mass array: 500
                            // mg against a g sample gives 500 × 0.001 / 1 = 0.5.
                            ConvertedAmount = AliAmt * uFactor((string)Indexof_AliUnt, (string)Indexof_SamUnit);
                        }
                    }
                }
                else
                    Message = "[" + SamUnit + "] <-> [" + AliUnt + "] are not compatible for calculating residues";
            }
            else
            {
                // An incompatible unit pair adds nothing to the caller's sum.
                Message = "[" + SamUnit + "] <-> [" + AliUnt + "] are not compatible for calculating residues";
                return 0;
            }
            return ConvertedAmount;
        }

        /// <summary>
        /// uFactor depending on sample unit and aliquots unit
        /// </summary>
        /// <param name="sourceUnit">sample unit</param>
        /// <param name="targetUnit">Aliquots unit</param>
        /// <returns></returns>
        private double uFactor(string sourceUnit, string targetUnit)
        {
            /// g is our reference unit, so uFactor is amount/g

            Dictionary<string, double> ConversionFactors = new Dictionary<string, double>();

            // Both stay 0 when either unit is missing from the table, and 0 / 0 then yields NaN
            // rather than an exception.
            double mySourceValue = 0;
            double myTargetValue = 0;

            // Volumes are expressed relative to ml and masses relative to g, both set to 1, so the
            // ratio of two entries is how many target units one source unit makes.
            // ConvertToBaseUnit always passes two units of the same kind, so a volume is never
            // divided by a mass.
            ConversionFactors.Add("g", 1);
            ConversionFactors.Add("ml", 1);
            ConversionFactors.Add("mg", Math.Pow(10, -3));
            ConversionFactors.Add("µl", 0.001f);
            ConversionFactors.Add("µg", Math.Pow(10, -6));
            ConversionFactors.Add("dl", 100);
            ConversionFactors.Add("ng", Math.Pow(10, -9));
            ConversionFactors.Add("cl", 10);
            ConversionFactors.Add("pg", Math.Pow(10, -12));
            ConversionFactors.Add("nl", Math.Pow(10, -6));
            ConversionFactors.Add("fg", Math.Pow(10, -15));
            ConversionFactors.Add("pl", Math.Pow(10, -9));
            ConversionFactors.Add("kg", Math.Pow(10, 3));
            ConversionFactors.Add("fl", Math.Pow(10, -12));
            ConversionFactors.Add("l", Math.Pow(10, 3));
            ConversionFactors.Add("ml Plasma", 1);
            if (ConversionFactors.ContainsKey(sourceUnit) && ConversionFactors.ContainsKey(targetUnit))
            {
                mySourceValue = ConversionFactors[sourceUnit];
                myTargetValue = ConversionFactors[targetUnit];
            }

            ConversionFactors = null;
            //aliquot amount/sample amount
            return mySourceValue / myTargetValue;
        }

        /// <summary>
        /// Pull the data depending on SampleID and aliquots
        /// </summary>
        /// <param name="selectedSample">The selected sample</param>
        /// <param name="selectedAliquot">The selected aliquot</param>
        /// <returns></returns>
        private DataTable PullData(Garvedex.Environment.GarvedexObjects.Sample selectedSample, Garvedex.Environment.GarvedexObjects.Aliquot selectedAliquot)
        {
            // Selects the sample's stored aliquots, leaving out the one whose ID is @AliquotID so
            // that an aliquot being edited is not counted again at its old amount. UNION then
            // appends a single row built from the in-memory sample and aliquot values, and also
            // drops rows that are exact duplicates.
            string strQuery = @"SELECT DaMat.[SampleMaterialID]
                                    --,DaMat.[BioSamplingID]
                                    ,DaMat.[Amount]
                                    ,LoUn.[Unit] as SampleUnit
                                    ,DaAli.AliquotID
                                    ,DaAli.Amount as AliquotAmount
                                    ,AliUn.Unit as AliquotUnit 
                            FROM " + dBaseName + @".[dbo].[DataBioSampleMaterial] DaMat left join " + dBaseName + @".dbo.LookupBioSampleTypes LoTy on DaMat.SampleTypeID = LoTy.SampleTypeID
                            left join " + dBaseName + @".dbo.LookupBioSampleContainer LoCon on LoCon.ContainerID = DaMat.ContainerID
                            left join " + dBaseName + @".dbo.LookupBioUnits LoUn on LoUn.UnitID = DaMat.UnitID                            
                            left join (" + dBaseName + @".dbo.DataBioAliquots DaAli left join " + dBaseName + @".dbo.LookupBioUnits AliUn on AliUn.UnitID = DaAli.UnitID)                            
                            on DaAli.SampleMaterialID = DaMat.SampleMaterialID WHERE DaMat.[SampleMaterialID]=@SampleMaterialID
                            AND ISNULL(ISDELETED,0) != 1 and (@AliquotID IS NULL OR DaAli.AliquotID!=@AliquotID)
                            UNION
                                SELECT @SampleMaterialID,@SampleAmount,@SampleUnit,@AliquotID,@AliquotAmount,@AliquotUnit";

            DataTable dtResidue = new DataTable();
            // With no database name the query is not run and an empty table comes back, which
            // GetSampleAmounts turns into a sum of 0 with no message.
            if (dBaseName != string.Empty)
            {
                using (SqlDataAdapter ada = new SqlDataAdapter(strQuery, connString))
                {
                    // Null properties are sent as DBNull; a null @AliquotID keeps every stored
                    // aliquot through the IS NULL test in the query, and null values in the
                    // appended row are reported as missing fields.
                    ada.SelectCommand.Parameters.AddWithValue("@SampleMaterialID", (object)selectedSample.SampleMaterialID ?? DBNull.Value);
                    ada.SelectCommand.Parameters.AddWithValue("@SampleAmount", (object)selectedSample.Amount ?? DBNull.Value);
                    ada.SelectCommand.Parameters.AddWithValue("@SampleUnit", (object)selectedSample.Unit ?? DBNull.Value);
                    ada.SelectCommand.Parameters.AddWithValue("@AliquotID", (object)selectedAliquot.AliquotID ?? DBNull.Value);
                    ada.SelectCommand.Parameters.AddWithValue("@AliquotAmount", (object)selectedAliquot.Amount ?? DBNull.Value);
                    ada.SelectCommand.Parameters.AddWithValue("@AliquotUnit", (object)selectedAliquot.AliquotUnit ?? DBNull.Value);
                    // Fill opens the connection from the connection string and closes it again
                    // when it finishes.
                    ada.Fill(dtResidue);
                }
            }
            return dtResidue;
        }

        /// <summary>
        /// Calculate the residues per aliquot
        /// </summary>
        /// <param name="selectedSample">The selected sample</param>
        /// <param name="selectedAliquot">The selected aliquot</param>
        public void CalculateAliquotAmounts(Garvedex.Environment.GarvedexObjects.Sample selectedSample, Garvedex.Environment.GarvedexObjects.Aliquot selectedAliquot)
        {
            // The sum computed by GetSampleAmounts is not passed back, so callers read the outcome
            // from Message.
            DataTable _Residue = PullData(selectedSample, selectedAliquot);
            GetSampleAmounts(_Residue);
        }
    }
}
