/*
 * Holds one employee record as settable properties; the SQL data access treats every public
 * property here as a column, so adding or renaming one changes the generated SQL.
 */
using System;

namespace SelbeTor.DataContainers
{
    public class Employee
    {
        public int EmployeeId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime HireDate { get; set; }
        public DateTime BirthDate { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        public string HomePhone { get; set; }
        public string Title { get; set; }
        public string TitleOfCourtesy { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string Extension { get; set; }
        public byte[] Photo { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Being an int, this stays 0 when its column is NULL on read.
        /// </summary>
        public int ReportsTo { get; set; }
        public string PhotoPath { get; set; }
    }
}
