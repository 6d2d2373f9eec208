/*
 * Stores Employee objects in an Employees table through ADO.NET, naming one column after each
 * Employee property. Every public method hands its SQL to Execute, which opens a fresh connection
 * from the SelbeTor connection string, binds one parameter per property when given an employee,
 * and runs the callback before disposing the connection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using SelbeTor.DataContainers;
using SelbeTor.DataAccess.Model.IDataAccess;

namespace SelbeTor.DataAccess.Model.SqlClientDataAccess
{
    public class EmployeeDAO : IEmployeeDAO
    {
        // A column of Employees for each property of Employee
        private static readonly System.Reflection.PropertyInfo[] _columns = typeof(Employee).GetProperties();

        public int CreateNewEmployee(Employee newEmployee)
        {
            // Returns the affected row count from ExecuteNonQuery, so 1 for a single inserted row,
            // not a generated key.
            return Execute("INSERT INTO Employees (" + Join("{0}") + ") VALUES (" + Join("@{0}") + ")", newEmployee, command => command.ExecuteNonQuery());
        }

        public bool UpdateEmployee(Employee updatedEmployee)
        {
            return Execute("UPDATE Employees SET " + Join("{0} = @{0}") + " WHERE EmployeeId = @EmployeeId", updatedEmployee, command => command.ExecuteNonQuery()) > 0;
        }

        public bool DeleteEmployee(Employee toBeDeletedEmployee)
        {
            return Execute("DELETE FROM Employees WHERE EmployeeId = @EmployeeId", toBeDeletedEmployee, command => command.ExecuteNonQuery()) > 0;
        }

        public List<Employee> GetAllEmployees()
        {
            // Rows must be read inside the callback because Execute disposes the connection once
            // the callback returns; DBNull columns are skipped, leaving the property at its
            // default.
            return Execute("SELECT * FROM Employees", null, command =>
            {
                var employees = new List<Employee>();
                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    var employeeObj = new Employee();
                    foreach (var column in _columns.Where(column => !(reader[column.Name] is DBNull)))
                    {
                        column.SetValue(employeeObj, reader[column.Name]);
                    }
                    employees.Add(employeeObj);
                }
                return employees;
            });
        }

        private static string Join(string format)
        {
            // For example, format "{0} = @{0}" yields "EmployeeId = @EmployeeId, FirstName =
            // @FirstName, ..." across all properties.
            return string.Join(", ", _columns.Select(column => string.Format(format, column.Name)));
        }

        private static T Execute<T>(string sql, Employee employee, Func<DbCommand, T> run)
        {
            var setting = ConfigurationManager.ConnectionStrings["SelbeTor"];
            using (var connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection())
            {
                connection.ConnectionString = setting.ConnectionString;
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                foreach (var column in _columns.Where(column => employee != null))
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + column.Name;
                    // A null property becomes DBNull.Value so the column receives SQL NULL; byte
                    // arrays are marked Binary.
                    parameter.Value = column.GetValue(employee) ?? DBNull.Value;
                    if (column.PropertyType == typeof(byte[]))
                    {
                        parameter.DbType = System.Data.DbType.Binary;
                    }
                    command.Parameters.Add(parameter);
                }
                return run(command);
            }
        }
    }
}
