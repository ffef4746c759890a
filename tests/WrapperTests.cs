/*
 * Runs the wrappers against the in-memory connection and checks what they print, since each record
 * call prints one line. All tests share the one connection, so table ids depend on which test asks
 * for a table first; tests read ids from records and never hard-code them. Output captures what a
 * job writes.
 */
using System;
using System.IO;
using AxWrapper.Classes;
using AxWrapper.Connection;
using AxWrapper.Tables;
using Xunit;

namespace AxWrapper.Tests
{
    public class WrapperTests
    {
        private static AXCommon Wrap(string tableName)
        {
            return new AXCommon { common = AXConnectionSingelton.Instance().connection().CreateAxaptaRecord(tableName) };
        }

        private static string Output(Action job)
        {
            // A fixed "\n" newline keeps the expected strings the same on every platform.
            StringWriter writer = new StringWriter { NewLine = "\n" };
            Console.SetOut(writer);
            job();
            return writer.ToString();
        }

        [Fact]
        public void EveryCallGivesTheSameConnection()
        {
            Assert.Same(AXConnectionSingelton.Instance(), AXConnectionSingelton.Instance());
            Assert.Same(AXConnectionSingelton.Instance().connection(), AXConnectionSingelton.Instance().connection());
        }

        [Fact]
        public void InsertUpdateDeleteReachTheRecordInOrder()
        {
            AXCommon cust = Wrap("CustTable");
            // The id is read before capture so only the three record calls land in the output.
            int id = cust.TableID();
            string output = Output(() =>
            {
                cust.common.set_Field("AccountNum", "4001");
                cust.insert();
                cust.common.set_Field("Name", "Ann");
                cust.update();
                cust.delete();
            });
            // With id 1 the first expected line is "Insert CustTable: TableId=1, AccountNum=4001";
            // Name=Ann appears only from Update on, because it is set after the insert.
            string fields = "CustTable: TableId=" + id + ", AccountNum=4001";
            Assert.Equal("Insert " + fields + "\nUpdate " + fields + ", Name=Ann\nDelete " + fields + ", Name=Ann\n", output);
        }

        [Fact]
        public void TableIDIsThatOfTheRecordsTable()
        {
            // The same name always maps to one id, and a new name gets the next number.
            Assert.Equal(Wrap("CustTable").TableID(), Wrap("CustTable").TableID());
            Assert.NotEqual(Wrap("CustTable").TableID(), Wrap("VendTable").TableID());
        }

        [Fact]
        public void DisposeReleasesOnlyOnce()
        {
            AXCommon cust = Wrap("CustTable");
            AXObject info = new AXObject { objectAX = AXConnectionSingelton.Instance().connection().CreateAxaptaObject("Info") };
            string output = Output(() =>
            {
                cust.Dispose();
                cust.Dispose();
                info.Dispose();
                info.Dispose();
            });
            // Each wrapper is disposed twice, yet exactly one Dispose line is expected for each.
            Assert.Equal("Dispose CustTable: TableId=" + cust.TableID() + "\nDispose Info\n", output);
        }
    }
}
