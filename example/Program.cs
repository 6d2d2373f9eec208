/*
 * Builds a minimal web context, copies every employee the in-memory store lists into the proxy
 * store one by one, then prints each stored employee's id and last name.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace SelbeTor.DataAccess.Model.Example
{
    public class Program
    {
        public static void Main()
        {
            // These paths are set before the HttpContext is built.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));

            var proxyDAO = new ProxyDataAccess.EmployeeDAO();
            new InMemoryDataAccess.EmployeeDAO().GetAllEmployees().ForEach(employeeObj => proxyDAO.CreateNewEmployee(employeeObj));
            proxyDAO.GetAllEmployees().ForEach(employeeObj => Console.WriteLine(employeeObj.EmployeeId + " " + employeeObj.LastName));
        }
    }
}
