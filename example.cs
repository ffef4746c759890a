/*
 * Inserts, renames, prints the table id of and deletes one customer record per command-line
 * argument, then creates an Info object over the shared connection.
 */
#:project src/AxWrapper.csproj
using AxWrapper.Classes;
using AxWrapper.Connection;
using AxWrapper.Tables;
using Microsoft.Dynamics.BusinessConnectorNet;

Axapta ax = AXConnectionSingelton.Instance().connection();
// With no arguments the loop is skipped and only the Info object is created.
foreach (string accountNum in args)
{
    using (AXCommon cust = new AXCommon())
    {
        cust.common = ax.CreateAxaptaRecord("CustTable");
        cust.common.set_Field("AccountNum", accountNum);
        cust.insert();
        cust.common.set_Field("Name", "Customer " + accountNum);
        cust.update();
        Console.WriteLine("TableID " + cust.TableID());
        cust.delete();
    }
}
using (AXObject info = new AXObject())
{
    info.objectAX = ax.CreateAxaptaObject("Info");
}
