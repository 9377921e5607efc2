/*
 * Checks RowBase's IDataErrorInfo: SetColumnError sets, replaces and clears an error for each
 * column.
 */
using System.ComponentModel;
using DevExpress.Xpf.DemoBase.NWind;
using Xunit;

namespace DevExpress.Xpf.DemoBase.Tests {
	public class RowBaseTests {
		class Row : RowBase { }

		[Fact]
		public void SetColumnErrorKeepsReplacesAndClearsTheError() {
			var row = new Row();
			IDataErrorInfo info = row;
			// A column with no error reports an empty string, not null, and a null message clears
			// the column back to empty.
			Assert.Equal(string.Empty, info["Name"]);
			row.SetColumnError("Name", "Required");
			Assert.Equal("Required", info["Name"]);
			Assert.Equal(string.Empty, info["Price"]);
			row.SetColumnError("Name", "Too long");
			Assert.Equal("Too long", info["Name"]);
			row.SetColumnError("Name", null);
			Assert.Equal(string.Empty, info["Name"]);
			// With no column errors left, the row-level Error is also empty.
			Assert.Equal(string.Empty, info.Error);
		}
	}
}
