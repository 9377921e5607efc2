/*
 * Holds the fixed description of one field: its property, column and editor display names,
 * template name, column type and two integer ids. Every value is passed to the constructor, and
 * the private setters keep the values unchanged afterwards.
 */
using System;

namespace DevExpress.Xpf.DemoBase.DemosHelpers.Grid {
    public class FieldDescription { 
        public FieldDescription(string propertyName, string columnName, string editorDisplayName, string templateName, Type columnType, int id, int parentId) {
            this.PropertyName = propertyName;
            this.ColumnName = columnName;
            this.EditorDisplayName = editorDisplayName;
            this.TemplateName = templateName;
            this.ColumnType = columnType;
            this.Id = id;
            this.ParentId = parentId;
        }
        public string PropertyName { get; private set; }
        public string ColumnName { get; private set; }
        public string EditorDisplayName { get; private set; }
        public string TemplateName { get; private set; }
        public Type ColumnType { get; private set; }
        public int Id { get; private set; }
        public int ParentId { get; private set; }
    }
}
