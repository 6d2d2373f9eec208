using System.Collections.Generic;
using SelbeTor.DataContainers;
using SelbeTor.DataAccess.Model.IDataAccess;
using SqlClientDataAccessImpl = SelbeTor.DataAccess.Model.SqlClientDataAccess;

namespace SelbeTor.DataAccess.Model.ProxyDataAccess
{
    /// <summary>
    /// Forwards every call unchanged to _currentDAO, so callers never depend on which storage holds
    /// the employees.
    /// </summary>
    public class EmployeeDAO : IEmployeeDAO
    {
        /// <summary>
        /// These are the instances of EmployeeDAO that can be used
        /// Currently it's using SqlClient, but this is where you would 
        /// point it to the new instance of a different DAO should you want it
        /// </summary>
        private IEmployeeDAO _currentDAO;

        public EmployeeDAO()
        {
            // Changing the backend only means changing this construction. Each proxy builds its
            // own SQL instance.
            _currentDAO = new SqlClientDataAccessImpl.EmployeeDAO();
        }

        public int CreateNewEmployee(Employee newEmployee)
        {
            return _currentDAO.CreateNewEmployee(newEmployee);
        }

        public bool DeleteEmployee(Employee toBeDeletedEmployee)
        {
            return _currentDAO.DeleteEmployee(toBeDeletedEmployee);
        }

        public bool UpdateEmployee(Employee updatedEmployee)
        {
            return _currentDAO.UpdateEmployee(updatedEmployee);
        }

        public List<Employee> GetAllEmployees()
        {
            return _currentDAO.GetAllEmployees();
        }

    }
}
