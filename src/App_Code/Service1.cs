/*
 * Exposes one web operation that passes seven strings unchanged as varchar parameters to the
 * stored procedure Update_Opp_Auto, using the "salesdb" connection string. Each call opens its own
 * connection, runs the procedure without reading any result, and closes the connection even if
 * execution throws.
 */
using System.Web;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;

namespace import_rpu {
    [WebService(Namespace = "http://salestracker.example/import_rpu_ws")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Service1 : WebService
    {
        /// <summary>
        /// A field initializer, so the lookup runs for every service instance; a missing "salesdb"
        /// entry makes construction fail.
        /// </summary>
        private string connect = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["salesdb"].ConnectionString;
        public Service1()
        {
        }

        [WebMethod]
        public void UpdateData(string dealerid, string showroomid, string emp_id, string opp_start, string opp_end, string dollar_volume, string custid)
        {
            SqlConnection myConnection = new SqlConnection(connect);
            SqlCommand myComm = new SqlCommand("Update_Opp_Auto", myConnection);

            myComm.CommandType = CommandType.StoredProcedure;
            myComm.Parameters.Add("@dealer_id", SqlDbType.VarChar).Value = dealerid;
            myComm.Parameters.Add("@showroom_id", SqlDbType.VarChar).Value = showroomid;
            myComm.Parameters.Add("@emp_id", SqlDbType.VarChar).Value = emp_id;
            // Date-times are sent as text, so no parsing or validation happens here.
            myComm.Parameters.Add("@opp_start_datetime", SqlDbType.VarChar).Value = opp_start;
            myComm.Parameters.Add("@opp_end_datetime", SqlDbType.VarChar).Value = opp_end;
            myComm.Parameters.Add("@sale_amt", SqlDbType.VarChar).Value = dollar_volume;
            myComm.Parameters.Add("@cust_id", SqlDbType.VarChar).Value = custid;

            // Open sits outside the try, so a failed open has nothing to close.
            myConnection.Open();
            try
            {
                myComm.ExecuteNonQuery();
            }
            finally
            {
                myConnection.Close();
            }
        }
    }
}
