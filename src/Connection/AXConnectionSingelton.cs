using Microsoft.Dynamics.BusinessConnectorNet;

namespace AxWrapper.Connection
{
    /// <summary>
    /// Holds the one connection that every wrapper shares.
    /// </summary>
    public class AXConnectionSingelton
    {
        private static AXConnectionSingelton instance;
        private Axapta iAx;

        private AXConnectionSingelton()
        {
            this.iAx = new Axapta();
            // Nulls take company, language, server and configuration from the client's own settings.
            this.iAx.Logon(null, null, null, null);
        }

        public static AXConnectionSingelton Instance()
        {
            if (instance == null)
            {
                instance = new AXConnectionSingelton();
            }
            return instance;
        }

        public Axapta connection()
        {
            return this.iAx;
        }
    }
}
