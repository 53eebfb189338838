/*
 * Gives typed LINQ to SQL access to seven tables, one property each, through a DataContext whose
 * column mapping comes from attributes on the row classes. Each constructor passes its connection
 * on to the base class, and all of them share one static mapping source. A table property builds
 * no query itself; the SQL runs only when a query built on the returned Table is enumerated or
 * changes are submitted.
 */
namespace CydaNix {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="VendorKey")]
	public class DataClasses1DataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One attribute mapping source is shared by every instance, so the row classes' attributes
		/// are read once rather than per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    	/// <summary>
    	/// Takes its connection string from the application settings, so changing the database only
    	/// needs a settings change.
    	/// </summary>
    	public DataClasses1DataContext() : 
    			base(global::CydaNix.Properties.Settings.Default.VendorKeyConnectionString1, mappingSource)
    	{
    	}
		
		public DataClasses1DataContext(string connection) : 
				base(connection, mappingSource)
		{
		}

		
		public DataClasses1DataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClasses1DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClasses1DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// GetTable returns the context's table for the row class; filtering and sorting written on
		/// it become part of the SQL the context sends.
		/// </summary>
		public System.Data.Linq.Table<activity> activities
		{
			get
			{
				return this.GetTable<activity>();
			}
		}
		
		public System.Data.Linq.Table<door> doors
		{
			get
			{
				return this.GetTable<door>();
			}
		}
		
		public System.Data.Linq.Table<employee> employees
		{
			get
			{
				return this.GetTable<employee>();
			}
		}
		
		public System.Data.Linq.Table<wo> wos
		{
			get
			{
				return this.GetTable<wo>();
			}
		}

        public System.Data.Linq.Table<company> companies
        {
            get
            {
                return this.GetTable<company>();
            }
        }

        public System.Data.Linq.Table<transaction> transactions
        {
            get
            {
                return this.GetTable<transaction>();
            }
        }

        public System.Data.Linq.Table<wo_ib> wo_ibs
        {
            get
            {
                return this.GetTable<wo_ib>();
            }
        }
    }	
}
#pragma warning restore 1591
