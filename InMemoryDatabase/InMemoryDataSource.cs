/*
 * Loads employee records once from XML files into a static DataSet, projects its Employee table
 * into a cached list of Employee objects, and lets callers overwrite a cached employee in place.
 * The first read of Employees triggers the DataSet load, which needs a current HTTP request. Both
 * caches are static and shared by all callers in the process, and updates change only the cached
 * objects, not the DataSet or the XML.
 */
using SelbeTor.DataContainers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SelbeTor.InMemoryDatabase
{
    public class InMemoryDataSource
    {
        /// <summary>
        /// Built on the first read of Employees; later reads return this same list instance.
        /// </summary>
        private static List<Employee> _employees;
        private static DataSet _dataSet;
        public static List<Employee> Employees
        {
            get
            {
                if (_employees == null)
                {
                    // Field<T> casts each column to the named type, so the int and DateTime
                    // columns must hold a value in every row, because DBNull cannot be cast to a
                    // non-nullable type.
                    var query = from DataRow x in DataSet.Tables["Employee"].Rows
                                select new Employee()
                                {
                                    EmployeeId = x.Field<int>("EmployeeId"),
                                    FirstName = x.Field<string>("FirstName"),
                                    LastName = x.Field<string>("LastName"),
                                    HireDate = x.Field<DateTime>("HireDate"),
                                    BirthDate = x.Field<DateTime>("BirthDate"),
                                    Address = x.Field<string>("Address"),
                                    Country = x.Field<string>("Country"),
                                    HomePhone = x.Field<string>("HomePhone"),
                                    Title = x.Field<string>("Title"),
                                    TitleOfCourtesy = x.Field<string>("TitleOfCourtesy"),
                                    City = x.Field<string>("City"),
                                    Region = x.Field<string>("Region"),
                                    PostalCode = x.Field<string>("PostalCode"),
                                    Extension = x.Field<string>("Extension"),
                                    Photo = x.Field<byte[]>("Photo"),
                                    Notes = x.Field<string>("Notes"),
                                    ReportsTo = x.Field<int>("ReportsTo"),
                                    PhotoPath = x.Field<string>("PhotoPath"),
                                };
                    // ToList runs the query once, so later changes to the DataSet do not reach the
                    // list.
                    _employees = query.ToList<Employee>();
                }
                return _employees;
            }
        }
        /// <summary>
        /// Copies every field of newEmployee onto the cached employee with the same EmployeeId, so
        /// code holding that object sees the change. The id must already be in the list, or
        /// FirstOrDefault yields null and the first assignment throws.
        /// </summary>
        public static void EmployeeUpdateInMemory(Employee newEmployee)
        {
            var employeeObj = InMemoryDataSource.Employees.FirstOrDefault(EmployeeObj => EmployeeObj.EmployeeId == newEmployee.EmployeeId);
            employeeObj.EmployeeId = newEmployee.EmployeeId;
            employeeObj.FirstName = newEmployee.FirstName;
            employeeObj.LastName = newEmployee.LastName;
            employeeObj.HireDate = newEmployee.HireDate;
            employeeObj.BirthDate = newEmployee.BirthDate;
            employeeObj.Address = newEmployee.Address;
            employeeObj.Country = newEmployee.Country;
            employeeObj.HomePhone = newEmployee.HomePhone;
            employeeObj.Title = newEmployee.Title;
            employeeObj.TitleOfCourtesy = newEmployee.TitleOfCourtesy;
            employeeObj.City = newEmployee.City;
            employeeObj.Region = newEmployee.Region;
            employeeObj.PostalCode = newEmployee.PostalCode;
            employeeObj.Extension = newEmployee.Extension;
            employeeObj.Photo = newEmployee.Photo;
            employeeObj.Notes = newEmployee.Notes;
            employeeObj.ReportsTo = newEmployee.ReportsTo;
            employeeObj.PhotoPath = newEmployee.PhotoPath;
        }
        private static DataSet DataSet
        {
            get
            {
                if (_dataSet == null)
                {
                    _dataSet = new DataSet();
                    // The schema is read first so columns get their declared types; otherwise
                    // ReadXml would infer string columns and the int and DateTime casts in
                    // Employees would fail.
                    _dataSet.ReadXmlSchema(HttpContext.Current.Server.MapPath("~/App_Data/data.xsd"));
                    _dataSet.ReadXml(HttpContext.Current.Server.MapPath("~/App_Data/employees.xml"));
                }
                return _dataSet;
            }
        }
    }
}
