using System;
using System.Collections;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace ActivAssureChanges
{
    /// <summary>
    /// Runs the log's stored procedures on the database named by the connection string "DAL" of
    /// the config file. Each hashtable entry becomes a parameter of the procedure.
    /// </summary>
    public class DAL
    {
        /// <summary>
        /// Runs the procedure and returns the id that it selects.
        /// </summary>
        public int execute_sprc_with_return(string procedureName, Hashtable parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["DAL"].ConnectionString))
            using (MySqlCommand command = create_command(procedureName, parameters, connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        public void execute_sprc(string procedureName, Hashtable parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["DAL"].ConnectionString))
            using (MySqlCommand command = create_command(procedureName, parameters, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        static MySqlCommand create_command(string procedureName, Hashtable parameters, MySqlConnection connection)
        {
            MySqlCommand command = new MySqlCommand(procedureName, connection);
            command.CommandType = CommandType.StoredProcedure;
            foreach (DictionaryEntry entry in parameters)
            {
                command.Parameters.AddWithValue((string)entry.Key, entry.Value);
            }
            return command;
        }
    }
}
