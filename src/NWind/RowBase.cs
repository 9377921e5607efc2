/*
 * Stores one error message per column and reports them through IDataErrorInfo. A null or empty
 * message removes the column's entry, and a column without an entry reads as an empty string. The
 * row-level Error is always empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace DevExpress.Xpf.DemoBase.NWind {
    public abstract class RowBase: IDataErrorInfo {
        Dictionary<string, string> errors;
        public RowBase() {
            errors = new Dictionary<string, string>();
        }
        /// <summary>
        /// A new non-empty message replaces any earlier message for the same column.
        /// </summary>
        public void SetColumnError(string columnName, string error) {
            if(string.IsNullOrEmpty(error)) {
                if(errors.ContainsKey(columnName))
                    errors.Remove(columnName);
            } else
                errors[columnName] = error;
        }
        #region IDataErrorInfo Members
        string IDataErrorInfo.Error {
            get {
                return string.Empty;
            }
        }
        string IDataErrorInfo.this[string columnName] {
            get {
                if(!errors.ContainsKey(columnName)) return string.Empty;
                return errors[columnName];
            }
        }
        #endregion
    }
}
