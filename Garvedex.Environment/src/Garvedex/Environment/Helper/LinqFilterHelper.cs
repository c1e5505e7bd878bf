/*
 * Filters in-memory collections with short text expressions such as "name=value" or "name!=value",
 * where a '%' at the start, end or both ends of the value selects ends-with, starts-with or
 * contains. DeconstructFilter splits the expression into property name, negation flag, operator
 * and value. TranslatePropertyName maps a typed alias onto a real property name for three known
 * type names. The generic ApplyFilterRules then reads that property by reflection and compares its
 * ToString text with the value. Problems are reported as feedback codes: 0 success, 1 exception, 2
 * syntax error, 11 to 13 lookup failures. On failure the unfiltered collection comes back as a
 * list.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;


namespace Garvedex.Environment.Helper
{
    public static class LinqFilterHelper
    {
        /// <summary>
        /// Contain filter simulator
        /// </summary>
        private static readonly MethodInfo ContainsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) });

        /// <summary>
        /// Start with filter simulator
        /// </summary>
        private static readonly MethodInfo StartsWithMethod = typeof(string).GetMethod("StartsWith", new[] { typeof(string) });

        /// <summary>
        /// End with filter simulator
        /// </summary>
        private static readonly MethodInfo EndsWithMethod = typeof(string).GetMethod("EndsWith", new[] { typeof(string) });

        /// <summary>
        /// The wildcard string
        /// </summary>
        private static string WildcardString
        {
            get { return WildcardChar.ToString(); }
        }

        /// <summary>
        /// The wildcard character.
        /// </summary>
        private static readonly char WildcardChar = '%';

        #region Translations



        /// <summary>
        /// Keys are lower case because lookups lower the typed word first, so "PatientID",
        /// "patientid" and "PATIENTID" all hit the same entry. Several aliases point at one
        /// property, and a word that is not listed translates to an empty string.
        /// </summary>
        private static Dictionary<string, string> PatientInfoProperties = new Dictionary<string, string>
        {
            {"amount","SampleAmount"},
            {"anzahl","SampleAmount"},
            {"birthdate", "Birthdate"},
            {"id","PatientID"},
            {"geburtstag", "Birthdate"},
            {"info1","AdditionalInfo1"},
            {"patientid", "PatientID"},
            {"practice","PracticeName"},
            {"practicename","PracticeName"},
            {"praxis","PracticeName"},
            {"proben","SampleAmount"},
            {"info2","AdditionalInfo2"},
            {"samples","SampleAmount"},
            {"sampleamount","SampleAmount"}            
        };

        /// <summary>
        /// Some aliases choose between language variants of a property: "typ" and "aliquottype"
        /// give AliquotType_DE while "type" gives AliquotType, and "visit" gives VisitExpression
        /// while "visite" and "visitexpression" give VisitExpression_DE.
        /// </summary>
        private static Dictionary<string, string> AliquotProperties = new Dictionary<string, string>
        {
            {"aliquotid","AliquotID"},
            {"aliquottyp","AliquotType_DE"},
            {"aliquottype","AliquotType_DE"},
            {"amount","Amount"},
            {"behaelter","ContainerDescription_DE"},
            {"box","BoxName"},            
            {"boxid","BoxID"},
            {"boxname","BoxName"},
            {"column","Column"},
            {"comment","Comment"},
            {"container","ContainerDescription"},
            {"einheit","AliquotUnit_DE"},
            {"id","AliquotID"},
            {"kommentar","Comment"},
            {"location","Storage"},
            {"menge","Amount"},            
            {"monitored","Monitor"},
            {"monitor","Monitor"},
            {"ort","Storage"},
            {"patient","PatientID"},
            {"patientid","PatientID"},
            {"place","PlaceName"},
            {"placename","PlaceName"},
            {"probe","SampleID"},
            {"probenid","SampleID"},
            {"rack","Rack"},
            {"reihe","Row"},
            {"row","Row"},
            {"sample","SampleID"},
            {"sampleid","SampleID"},
            {"spalte","Column"},
            {"studie","StudyName"},
            {"study","StudyName"},
            {"studygroup","StudyGroupName"},
            {"studiengruppe","StudyGroupName"},
            {"supervisor","SupervisorName"},
            {"tower","Tower"},
            {"typ","AliquotType_DE"},
            {"type","AliquotType"},
            {"unit","AliquotUnit_EN"},
            {"visit", "VisitExpression"},
            {"visite","VisitExpression_DE"},
            {"visitexpression","VisitExpression_DE"}
        };

        #endregion Translations

        /// <summary>
        /// Returns the collection filtered by the filter expression
        /// </summary>
        /// <param name="dataContainer">Collection of custom type objects</param>
        /// <param name="filterExpression">Filter expression of the form property=value</param>
        /// <param name="type">Type used to translate the property name</param>
        /// <param name="feedbackID">0 on success, otherwise the error code</param>
        /// <returns>The filtered collection</returns>
        public static IEnumerable<T> ApplyFilterRules<T>(IEnumerable<T> dataContainer, string filterExpression, Type type, out int feedbackID) where T : class
        {

            string propertyName;
            bool isNegation;
            RelationalOperator relOp;
            string filterValue;

            // A non-zero code here (1 for an exception, 2 for bad syntax) means nothing was
            // parsed, so the collection is returned unfiltered.
            feedbackID = DeconstructFilter(filterExpression, out propertyName, out isNegation, out relOp, out filterValue);

            //Filter expression was not translated correctly
            if (feedbackID != 0)
                return dataContainer.ToList();

            // An alias unknown for one of the listed types becomes an empty name, which the
            // property lookup in the overload below cannot match.
            if (type != null)
                propertyName = TranslatePropertyName(propertyName,type);

            // A negated filter ("property!=value") keeps the items that the plain filter drops.
            var filtered = ApplyFilterRules(dataContainer.ToList(), propertyName, filterValue, relOp, out feedbackID);
            // Negation removes the matched items from the original with Except, which uses the
            // default equality of T and also drops duplicates. For items A, B, C and "name!=B",
            // filtered is [B] and the result is [A, C]. If the inner call failed, the unfiltered
            // list is returned even for a negated filter.
            return isNegation && feedbackID == 0 ? dataContainer.Except(filtered).ToList() : filtered;
        }

        /// <summary>
        /// Returns the collection filtered by the property value
        /// </summary>
        /// <param name="dataContainer">Collection of custom type objects</param>
        /// <param name="propertyName">Name of the filtered property</param>
        /// <param name="value">Value to compare with</param>
        /// <param name="operatorName">Relational operator</param>
        /// <param name="feedbackID">0 on success, otherwise the error code</param>
        /// <returns>The filtered collection</returns>
        public static IEnumerable<T> ApplyFilterRules<T>(IEnumerable<T> dataContainer, string propertyName, string value, RelationalOperator operatorName, out int feedbackID) where T : class
        {
            // Preset to the generic error code so that any exit other than the success path
            // carries a non-zero value.
            feedbackID = 1;
            try
            {
                #region Bad Path

                var myType = typeof(T);

                if (myType == null)
                {
                    feedbackID = 11;
                    return dataContainer.ToList();
                }

                // GetProperty matches the name case-sensitively, so the name must be spelled like
                // "PatientID"; the translation tables supply that spelling.
                var myPropInfo = myType.GetProperty(propertyName);
                // This checks that the operator names a one-string-argument method of string, as
                // StartsWith, EndsWith, Equals and Contains do. RelationalOperator.None, the
                // default set by DeconstructFilter, has no such method and leads to code 13.
                var myMethodInfo = typeof(String).GetMethod(operatorName.ToString(), new[] {typeof(string)});

                if (myPropInfo == null)
                {
                    feedbackID = 12;
                    return dataContainer.ToList();
                }

                if (myMethodInfo == null)
                {
                    feedbackID = 13;
                    return dataContainer.ToList();
                }

                #endregion Bad Path


                #region Filter Logic

                // Each predicate reads the property again from the item's runtime type, and a null
                // property value never matches. eq compares the ToString text exactly and
                // case-sensitively, while con, sw and ew lower both sides first. For example, a
                // value "Smith" passes a contains test with "MIT" but fails eq with "smith".
                Func<T, string, bool> eq = (c, svalue) => c.GetType().GetProperty(propertyName).GetValue(c, null) == null ? false : c.GetType().GetProperty(propertyName).GetValue(c, null).ToString() == svalue;
                Func<T, string, bool> con = (c, svalue) => c.GetType().GetProperty(propertyName).GetValue(c, null) == null ? false : c.GetType().GetProperty(propertyName).GetValue(c, null).ToString().ToLower().Contains(svalue.ToLower());
                Func<T, string, bool> sw = (c, svalue) => c.GetType().GetProperty(propertyName).GetValue(c, null) == null ? false : c.GetType().GetProperty(propertyName).GetValue(c, null).ToString().ToLower().StartsWith(svalue.ToLower());
                Func<T, string, bool> ew = (c, svalue) => c.GetType().GetProperty(propertyName).GetValue(c, null) == null ? false : c.GetType().GetProperty(propertyName).GetValue(c, null).ToString().ToLower().EndsWith(svalue.ToLower());

                
                // Where is lazy: the predicates only run in the ToList call below, which is still
                // inside the try, so reflection errors during filtering end in the catch with code
                // 1.
                switch (operatorName)
                {
                    case RelationalOperator.StartsWith:
                        dataContainer = dataContainer.Where(s => sw(s, value));
                        break;
                    case RelationalOperator.EndsWith:
                        dataContainer = dataContainer.Where(s => ew(s, value));
                        break;
                    case RelationalOperator.Equals:
                        dataContainer = dataContainer.Where(s => eq(s, value));
                        break;
                    case RelationalOperator.Contains:
                        dataContainer = dataContainer.Where(s => con(s, value));
                        break;
                }
                #endregion Filter Logic
                // Success is recorded only after the operator has been applied. An operator
                // outside the four cases leaves the collection as it was.
                feedbackID = 0;
                return dataContainer.ToList();
            }
            catch (Exception err)
            {
                Logger.Log(err);
                feedbackID = 1;
                return dataContainer.ToList();
            }
        }

        /// <summary>
        /// Returns 0 when the expression was parsed, 2 on a syntax error and 1 on an exception,
        /// such as a null expression failing at Trim. All outputs are reset first, so on any
        /// failure the caller sees an empty name and value, no negation and
        /// RelationalOperator.None.
        /// </summary>
        public static int DeconstructFilter(string filterExpression, out string propertyName, out bool isNegation,
            out RelationalOperator relOp, out string filterValue)
        {
            propertyName = string.Empty;
            isNegation = false;
            relOp = RelationalOperator.None;
            filterValue = string.Empty;

            try
            {
                filterExpression = filterExpression.Trim();

                #region Syntax Checks

                
                // A second '!' or '=' is rejected, so "a=b=c" returns 2, and a value can never
                // contain either character.
                foreach (var item in new[] { '!', '=' })
                {
                    if (filterExpression.Count(s => s == item) > 1)
                        return 2;
                }
                // Up to two '%' are allowed, one for each end of the value.
                foreach (var item in new[] {WildcardChar})
                {
                    if (filterExpression.Count(s => s == item) > 2)
                        return 2;
                } 

                // These two checks reject "a=!b" and a space right after '='. For example, "name =
                // x" returns 2 while "name =x" is accepted, because the property part is trimmed
                // later.
                if (filterExpression.Contains("=!"))
                    return 2;
                if (filterExpression.Contains("= "))
                    return 2;

                

                #endregion Syntax Checks

                #region PropertyName Extraction

                // The property name is the trimmed text before the operator. A lone '!' that is
                // not followed by '=' is not a negation and stays part of the name in the branch
                // below.
                if (filterExpression.Contains("!="))
                {
                    isNegation = true;
                    propertyName = filterExpression.Substring(0, filterExpression.IndexOf('!')).Trim();
                }
                else if (filterExpression.Contains('='))
                {
                    propertyName = filterExpression.Substring(0, filterExpression.IndexOf('=')).Trim();
                }
                else
                {
                    return 2;
                }

                // Drops the property part and keeps everything from '=' on, so "name!=%ab%"
                // becomes "=%ab%". All the substring arithmetic below relies on '=' being at index
                // 0.
                filterExpression = filterExpression.Substring(filterExpression.IndexOf('='),filterExpression.Length - filterExpression.IndexOf('='));
                
                #endregion PropertyName Extraction

                #region Relational Operator Extraction

                // The order of these checks matters, because "=%ab%" would also pass the ends-with
                // and starts-with tests.
                if (filterExpression.Contains(WildcardChar))
                {
                    if (filterExpression.Count(s => s == WildcardChar) == 2 && filterExpression.Contains("=" + WildcardChar) &&  filterExpression.EndsWith(WildcardString))
                    {
                        relOp = RelationalOperator.Contains;
                        // For "=%ab%" (length 5) the '%' is at 1, so the substring starts at 2
                        // with length 5 - 3 = 2, giving "ab".
                        filterValue = filterExpression.Substring(filterExpression.IndexOf(WildcardChar) + 1, filterExpression.Length - 3).Trim();
                        return 0;
                    }

                    // End
                    if (filterExpression.Contains("=" + WildcardChar))
                    {
                        // For "=%ab" (length 4) the substring starts at 2 with length 2, giving
                        // "ab".
                        relOp = RelationalOperator.EndsWith;
                        filterValue = filterExpression.Substring(filterExpression.IndexOf(WildcardChar) + 1, filterExpression.Length - 2).Trim();
                        return 0;
                    }

                    // Start
                    if (filterExpression.EndsWith(WildcardString))
                    {
                        // For "=ab%" (length 4) the substring starts after '=' at 1 with length 2,
                        // giving "ab".
                        relOp = RelationalOperator.StartsWith;
                        filterValue = filterExpression.Substring(filterExpression.IndexOf('=') + 1, filterExpression.Length - 2).Trim();
                        return 0;
                    }

                }
                else
                {
                    // Equals
                    relOp = RelationalOperator.Equals;
                    // Without a wildcard the whole remainder is the value: "=abc" gives "abc" and
                    // "=" gives an empty string. Leading spaces were already rejected and trailing
                    // ones removed by the first Trim.
                    filterValue = filterExpression.Substring(filterExpression.IndexOf('=') + 1, filterExpression.Length - 1);
                    return 0;
                }

                #endregion Relational Operator Extraction
            }
            catch (Exception err)
            {
                Logger.Log(err);
                return 1;
            }
            // Reached only when a '%' sits inside the value, as in "name=a%b", which fits none of
            // the three wildcard forms.
            return 2;
        }

        public static string TranslatePropertyName(string pName, Type type)
        {
            // Only the simple type name is compared, without its namespace. For any other type the
            // name is returned unchanged, so it must then match the property's exact casing.
            var typeName = type.Name;
            switch (typeName)
            {
                case "AliquotData":
                    pName = GetTranslationAliquot(pName);
                    break;
                case "PatientShortInfo":
                    pName = GetTranslationPatientInfo(pName);
                    break;
                case "FullPatientInfo":
                    pName = GetTranslationPatientInfo(pName);
                    break;
            }
            return pName;
        }

        public static string GetTranslationPatientInfo(string word)
        {
            string property;

            if (PatientInfoProperties.TryGetValue(word.ToLower(), out property))
            {
                return property;
            }
            
            return String.Empty;
        }

        public static string GetTranslationAliquot(string word)
        {
            string property;

            if (AliquotProperties.TryGetValue(word.ToLower(), out property))
            {
                return property;
            }

            return String.Empty;
        }


        #region Not used

        /// <summary>
        /// Gets BinaryExpression of equality
        /// </summary>
        /// <param name="propertyAccess">Lambda expression body as MemberExpression</param>
        /// <param name="columnValue">Value of the property</param>
        /// <returns>The equality expression</returns>
        private static BinaryExpression GetEqualBinaryExpression(MemberExpression propertyAccess, string columnValue)
        {
            // Lowers both sides, so the resulting equality ignores case in the same way as the
            // contains helper below.
            return Expression.Equal(GetLowerCasePropertyAccess(propertyAccess), Expression.Constant(columnValue.ToLower()));
        }


        /// <summary>
        /// Gets MethodCallExpression of type ToLower
        /// </summary>
        /// <param name="propertyAccess">Lambda expression body</param>
        /// <returns>The lower case property access</returns>
        private static MethodCallExpression GetLowerCasePropertyAccess(MemberExpression propertyAccess)
        {
            // Calls ToString before ToLower so that non-string properties can be compared as text.
            return Expression.Call(Expression.Call(propertyAccess, "ToString", Type.EmptyTypes), typeof(String).GetMethod("ToLower", new Type[0]));
        }

        /// <summary>
        /// Gets MethodCallExpression of type Contains
        /// </summary>
        /// <param name="propertyAccess">Lambda expression body</param>
        /// <param name="columnValue">Value of the property</param>
        /// <returns>The contains expression</returns>
        private static MethodCallExpression GetLikeExpression(MemberExpression propertyAccess, string columnValue)
        {
            MethodCallExpression cExp = Expression.Call(GetLowerCasePropertyAccess(propertyAccess), ContainsMethod, Expression.Constant(columnValue.ToLower()));

            return cExp;
        }

        /// <summary>
        /// Returns MethodCallExpression
        /// </summary>
        /// <param name="logicalOperator">And or Or</param>
        /// <param name="filterExpression">Existing filter expression</param>
        /// <param name="methodCallExpression">Expression to combine</param>
        /// <returns></returns>
        private static Expression GetMethodCallExpression(LogicalOperator logicalOperator, Expression filterExpression, MethodCallExpression methodCallExpression)
        {
            // A null existing expression means this is the first condition, which is returned as
            // it is. Otherwise the two are joined, and any operator other than Or is treated as
            // And.
            switch (logicalOperator)
            {
                case LogicalOperator.And:
                    if (filterExpression == null)
                        filterExpression = methodCallExpression;
                    else
                        filterExpression = Expression.And(filterExpression, methodCallExpression);
                    break;
                case LogicalOperator.Or:
                    if (filterExpression == null)
                        filterExpression = methodCallExpression;
                    else
                        filterExpression = Expression.Or(filterExpression, methodCallExpression);
                    break;
                default:
                    if (filterExpression == null)
                        filterExpression = methodCallExpression;
                    else
                        filterExpression = Expression.And(filterExpression, methodCallExpression);
                    break;
            }
            return filterExpression;

        }


        /// <summary>
        /// Returns LogicalExpression as Expression
        /// </summary>
        /// <param name="logicalOperator">And or Or</param>
        /// <param name="filterExpression">Existing filter expression</param>
        /// <param name="binaryExpression">Expression to combine</param>
        /// <returns></returns>
        private static Expression GetLogicalExpression(LogicalOperator logicalOperator, Expression filterExpression, BinaryExpression binaryExpression)
        {
            // Same combining rule as GetMethodCallExpression, applied to binary comparisons.
            switch (logicalOperator)
            {
                case LogicalOperator.And:
                    filterExpression = filterExpression == null ? binaryExpression : Expression.And(filterExpression, binaryExpression);
                    break;
                case LogicalOperator.Or:
                    filterExpression = filterExpression == null ? binaryExpression : Expression.Or(filterExpression, binaryExpression);
                    break;
                default:
                    filterExpression = filterExpression == null ? binaryExpression : Expression.And(filterExpression, binaryExpression);
                    break;
            }
            return filterExpression;
        }

        #endregion Not used
    }
}
