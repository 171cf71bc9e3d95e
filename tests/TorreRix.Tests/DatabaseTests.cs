using System;
using System.IO;
using TorreRix.Database;
using Xunit;

namespace TorreRix.Tests
{
    public class DatabaseTests : IDisposable
    {
        public class Parcel
        {
            public string Barcode { get; set; }
            public int Weight { get; set; }
        }

        private readonly string folder = Path.Combine(Path.GetTempPath(), "torrerix-db-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private static FlowDatabaseTable OpenTable(FlowDatabaseFile file)
        {
            var table = new FlowDatabaseTable(file, "parcels");
            table.LoadRows();
            return table;
        }

        [Fact]
        public void Table_WritesRows_ReadsThemBackByIdAndUserKey_AndReusesADeletedSlot()
        {
            var parameters = new FlowDatabaseParameters { RowSize = 128 };
            string regionPath = Path.Combine(folder, "parcels.fdb");
            int first, second, third;
            using (var file = new FlowDatabaseFile(folder, parameters))
            {
                var table = OpenTable(file);
                first = table.Insert("A-1", new Parcel { Barcode = "A-1", Weight = 3 });
                second = table.Insert("B-2", new Parcel { Barcode = "B-2", Weight = 7 });
                third = table.Insert(new Parcel { Barcode = "C-3", Weight = 1 });

                Assert.Equal(3, table.RowCount);
                Assert.Equal(7, table.Get<Parcel>(second).Data.Weight);
                Assert.Equal(first, table.Get<Parcel>("A-1").Id);
                Assert.Equal("C-3", table.Get<Parcel>(third).Data.Barcode);
                var ex = Assert.Throws<FlowDatabaseException>(() => table.Insert("A-1", new Parcel()));
                Assert.Equal(FlowDatabaseException.DatabaseErrorStatus.UserKeyAlreadyExists, ex.Status);

                table.Delete("B-2");
                Assert.False(table.Exists(second));
                Assert.False(table.Exists("B-2"));
                Assert.Equal(2, table.RowCount);
                long lengthBefore = new FileInfo(regionPath).Length;

                // The freed slot takes the new row: the file does not grow, and the id is new.
                int fourth = table.Insert("D-4", new Parcel { Barcode = "D-4", Weight = 9 });
                file.Flush();
                Assert.Equal(lengthBefore, new FileInfo(regionPath).Length);
                Assert.True(fourth > third);

                // A row that outgrows its slot moves to a new one and keeps its id and key.
                table.Update("A-1", new Parcel { Barcode = new string('x', 300), Weight = 4 });
                Assert.Equal(4, table.Get<Parcel>(first).Data.Weight);
            }

            using (var file = new FlowDatabaseFile(folder, parameters))
            {
                var table = OpenTable(file);
                Assert.Equal(3, table.RowCount);
                Assert.Equal(9, table.Get<Parcel>("D-4").Data.Weight);
                Assert.Equal(300, table.Get<Parcel>("A-1").Data.Barcode.Length);
                Assert.Equal(1, table.Get<Parcel>(third).Data.Weight);
                var ex = Assert.Throws<FlowDatabaseException>(() => table.Get<Parcel>(second));
                Assert.Equal(FlowDatabaseException.DatabaseErrorStatus.RowNotFound, ex.Status);
                Assert.True(table.Insert(new Parcel()) > third + 1);
            }
        }
    }
}
