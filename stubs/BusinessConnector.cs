// Stand-in for the ERP's .NET client library: it reaches no server, keeps records in memory and
// prints each call that would reach the server.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Dynamics.BusinessConnectorNet
{
    public class Axapta
    {
        private Dictionary<string, int> tableIds = new Dictionary<string, int>();

        public void Logon(string company, string language, string objectServer, string configuration)
        {
            // In this stub Logon only prints and reaches no server, unlike the real client, which
            // signs on to the object server.
            Console.WriteLine("Logon");
        }

        public AxaptaRecord CreateAxaptaRecord(string tableName)
        {
            if (!tableIds.ContainsKey(tableName))
            {
                // In this stub table ids follow the order in which names are first asked for, so
                // CustTable gets 1 if asked first; real ids are fixed by the application.
                tableIds[tableName] = tableIds.Count + 1;
            }
            return new AxaptaRecord(tableName, tableIds[tableName]);
        }

        public AxaptaObject CreateAxaptaObject(string className)
        {
            return new AxaptaObject(className);
        }
    }

    public class AxaptaRecord : IDisposable
    {
        private string tableName;
        private Dictionary<string, object> fields = new Dictionary<string, object>();

        internal AxaptaRecord(string tableName, int tableId)
        {
            this.tableName = tableName;
            fields["TableId"] = tableId;
        }

        public object get_Field(string fieldName)
        {
            return fields[fieldName];
        }

        public void set_Field(string fieldName, object value)
        {
            fields[fieldName] = value;
        }

        public void Insert()
        {
            Call("Insert");
        }

        public void Update()
        {
            Call("Update");
        }

        public void Delete()
        {
            Call("Delete");
        }

        public void Dispose()
        {
            Call("Dispose");
        }

        private void Call(string call)
        {
            Console.WriteLine(call + " " + tableName + ": " + string.Join(", ", fields.Select(f => f.Key + "=" + f.Value)));
        }
    }

    public class AxaptaObject : IDisposable
    {
        private string className;

        internal AxaptaObject(string className)
        {
            this.className = className;
        }

        public void Dispose()
        {
            Console.WriteLine("Dispose " + className);
        }
    }
}
