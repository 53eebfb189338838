#pragma warning disable 1591

namespace CydaNix {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.activities")]
	public class activity : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _id;
		
		private string _description;
		
		private char _uploaded;

		public activity()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="VarChar(20)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uploaded", DbType="Char(1) NOT NULL")]
		public char uploaded
		{
			get
			{
				return this._uploaded;
			}
			set
			{
				if ((this._uploaded != value))
				{
					this.SendPropertyChanging();
					this._uploaded = value;
					this.SendPropertyChanged("uploaded");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.door")]
	public class door : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DoorNumber;
		
		private string _DoorName;
		
		private char _uploaded;

		public door()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoorNumber", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int DoorNumber
		{
			get
			{
				return this._DoorNumber;
			}
			set
			{
				if ((this._DoorNumber != value))
				{
					this.SendPropertyChanging();
					this._DoorNumber = value;
					this.SendPropertyChanged("DoorNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoorName", DbType="VarChar(33)")]
		public string DoorName
		{
			get
			{
				return this._DoorName;
			}
			set
			{
				if ((this._DoorName != value))
				{
					this.SendPropertyChanging();
					this._DoorName = value;
					this.SendPropertyChanged("DoorName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uploaded", DbType="Char(1) NOT NULL")]
		public char uploaded
		{
			get
			{
				return this._uploaded;
			}
			set
			{
				if ((this._uploaded != value))
				{
					this.SendPropertyChanging();
					this._uploaded = value;
					this.SendPropertyChanged("uploaded");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.employees")]
	public class employee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _first_name;
		
		private string _last_name;
		
		private System.Nullable<byte> _status;
		
		private string _username;
		
		private string _pin;
		
		private int _id;
		
		private char _uploaded;

		public employee()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_first_name", DbType="VarChar(25)")]
		public string first_name
		{
			get
			{
				return this._first_name;
			}
			set
			{
				if ((this._first_name != value))
				{
					this.SendPropertyChanging();
					this._first_name = value;
					this.SendPropertyChanged("first_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_last_name", DbType="VarChar(25)")]
		public string last_name
		{
			get
			{
				return this._last_name;
			}
			set
			{
				if ((this._last_name != value))
				{
					this.SendPropertyChanging();
					this._last_name = value;
					this.SendPropertyChanged("last_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="TinyInt")]
		public System.Nullable<byte> status
		{
			get
			{
				return this._status;
			}
			set
			{
				if ((this._status != value))
				{
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_username", DbType="VarChar(64)")]
		public string username
		{
			get
			{
				return this._username;
			}
			set
			{
				if ((this._username != value))
				{
					this.SendPropertyChanging();
					this._username = value;
					this.SendPropertyChanged("username");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pin", DbType="VarChar(24)")]
		public string pin
		{
			get
			{
				return this._pin;
			}
			set
			{
				if ((this._pin != value))
				{
					this.SendPropertyChanging();
					this._pin = value;
					this.SendPropertyChanged("pin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uploaded", DbType="Char(1) NOT NULL")]
		public char uploaded
		{
			get
			{
				return this._uploaded;
			}
			set
			{
				if ((this._uploaded != value))
				{
					this.SendPropertyChanging();
					this._uploaded = value;
					this.SendPropertyChanged("uploaded");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.wos")]
	public class wo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _employee;
		
		private System.DateTime _starts;
		
		private System.DateTime _ends;
		
		private byte _activity;
		
		private string _location;
		
		private bool _loaded;
		
		private char _uploaded;
		
		private System.Nullable<int> _addedby;

		public wo()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employee", DbType="Int NOT NULL")]
		public int employee
		{
			get
			{
				return this._employee;
			}
			set
			{
				if ((this._employee != value))
				{
					this.SendPropertyChanging();
					this._employee = value;
					this.SendPropertyChanged("employee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_starts", DbType="DateTime NOT NULL")]
		public System.DateTime starts
		{
			get
			{
				return this._starts;
			}
			set
			{
				if ((this._starts != value))
				{
					this.SendPropertyChanging();
					this._starts = value;
					this.SendPropertyChanged("starts");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ends", DbType="DateTime NOT NULL")]
		public System.DateTime ends
		{
			get
			{
				return this._ends;
			}
			set
			{
				if ((this._ends != value))
				{
					this.SendPropertyChanging();
					this._ends = value;
					this.SendPropertyChanged("ends");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_activity", DbType="TinyInt NOT NULL")]
		public byte activity
		{
			get
			{
				return this._activity;
			}
			set
			{
				if ((this._activity != value))
				{
					this.SendPropertyChanging();
					this._activity = value;
					this.SendPropertyChanged("activity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_location", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string location
		{
			get
			{
				return this._location;
			}
			set
			{
				if ((this._location != value))
				{
					this.SendPropertyChanging();
					this._location = value;
					this.SendPropertyChanged("location");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loaded", DbType="Bit NOT NULL")]
		public bool loaded
		{
			get
			{
				return this._loaded;
			}
			set
			{
				if ((this._loaded != value))
				{
					this.SendPropertyChanging();
					this._loaded = value;
					this.SendPropertyChanged("loaded");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uploaded", DbType="Char(1) NOT NULL")]
		public char uploaded
		{
			get
			{
				return this._uploaded;
			}
			set
			{
				if ((this._uploaded != value))
				{
					this.SendPropertyChanging();
					this._uploaded = value;
					this.SendPropertyChanged("uploaded");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addedby", DbType="Int")]
		public System.Nullable<int> addedby
		{
			get
			{
				return this._addedby;
			}
			set
			{
				if ((this._addedby != value))
				{
					this.SendPropertyChanging();
					this._addedby = value;
					this.SendPropertyChanged("addedby");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.company")]
	public class company : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _name;
		
		private string _starts;
		
		private string _ends;
		
		private System.Nullable<System.DateTime> _backedup;
		
		private int _id;
		
		private string _prog_key;
		
		private string _backuppath;
		
		private int _custno;
		
		private char _uploaded;
		
		private System.Nullable<System.DateTime> _lldtime;
		
		private System.Nullable<System.DateTime> _lldupload;
		
		private string _lldfile;

		public company()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="VarChar(25)")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_starts", DbType="VarChar(5)")]
		public string starts
		{
			get
			{
				return this._starts;
			}
			set
			{
				if ((this._starts != value))
				{
					this.SendPropertyChanging();
					this._starts = value;
					this.SendPropertyChanged("starts");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ends", DbType="VarChar(5)")]
		public string ends
		{
			get
			{
				return this._ends;
			}
			set
			{
				if ((this._ends != value))
				{
					this.SendPropertyChanging();
					this._ends = value;
					this.SendPropertyChanged("ends");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_backedup", DbType="DateTime")]
		public System.Nullable<System.DateTime> backedup
		{
			get
			{
				return this._backedup;
			}
			set
			{
				if ((this._backedup != value))
				{
					this.SendPropertyChanging();
					this._backedup = value;
					this.SendPropertyChanged("backedup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prog_key", DbType="VarChar(64)")]
		public string prog_key
		{
			get
			{
				return this._prog_key;
			}
			set
			{
				if ((this._prog_key != value))
				{
					this.SendPropertyChanging();
					this._prog_key = value;
					this.SendPropertyChanged("prog_key");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_backuppath", DbType="VarChar(256)")]
		public string backuppath
		{
			get
			{
				return this._backuppath;
			}
			set
			{
				if ((this._backuppath != value))
				{
					this.SendPropertyChanging();
					this._backuppath = value;
					this.SendPropertyChanged("backuppath");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_custno", DbType="Int NOT NULL")]
		public int custno
		{
			get
			{
				return this._custno;
			}
			set
			{
				if ((this._custno != value))
				{
					this.SendPropertyChanging();
					this._custno = value;
					this.SendPropertyChanged("custno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uploaded", DbType="Char(1) NOT NULL")]
		public char uploaded
		{
			get
			{
				return this._uploaded;
			}
			set
			{
				if ((this._uploaded != value))
				{
					this.SendPropertyChanging();
					this._uploaded = value;
					this.SendPropertyChanged("uploaded");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lldtime", DbType="DateTime")]
		public System.Nullable<System.DateTime> lldtime
		{
			get
			{
				return this._lldtime;
			}
			set
			{
				if ((this._lldtime != value))
				{
					this.SendPropertyChanging();
					this._lldtime = value;
					this.SendPropertyChanged("lldtime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lldupload", DbType="DateTime")]
		public System.Nullable<System.DateTime> lldupload
		{
			get
			{
				return this._lldupload;
			}
			set
			{
				if ((this._lldupload != value))
				{
					this.SendPropertyChanging();
					this._lldupload = value;
					this.SendPropertyChanged("lldupload");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lldfile", DbType="VarChar(255)")]
		public string lldfile
		{
			get
			{
				return this._lldfile;
			}
			set
			{
				if ((this._lldfile != value))
				{
					this.SendPropertyChanging();
					this._lldfile = value;
					this.SendPropertyChanged("lldfile");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[transaction]")]
	public class transaction : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.DateTime _clock;
		
		private int _employee;
		
		private string _ibutton_id;
		
		private int _id;
		
		private string _unit;
		
		private System.Nullable<byte> _activity;
		
		private System.Nullable<bool> _out;
		
		private char _uploaded;
		
		private System.Nullable<byte> _battery;
		
		private System.Nullable<int> _addedby;
		
		private char _newread;

		public transaction()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clock", DbType="DateTime NOT NULL")]
		public System.DateTime clock
		{
			get
			{
				return this._clock;
			}
			set
			{
				if ((this._clock != value))
				{
					this.SendPropertyChanging();
					this._clock = value;
					this.SendPropertyChanged("clock");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employee", DbType="Int NOT NULL")]
		public int employee
		{
			get
			{
				return this._employee;
			}
			set
			{
				if ((this._employee != value))
				{
					this.SendPropertyChanging();
					this._employee = value;
					this.SendPropertyChanged("employee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibutton_id", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string ibutton_id
		{
			get
			{
				return this._ibutton_id;
			}
			set
			{
				if ((this._ibutton_id != value))
				{
					this.SendPropertyChanging();
					this._ibutton_id = value;
					this.SendPropertyChanged("ibutton_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_unit", DbType="VarChar(8)")]
		public string unit
		{
			get
			{
				return this._unit;
			}
			set
			{
				if ((this._unit != value))
				{
					this.SendPropertyChanging();
					this._unit = value;
					this.SendPropertyChanged("unit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_activity", DbType="TinyInt")]
		public System.Nullable<byte> activity
		{
			get
			{
				return this._activity;
			}
			set
			{
				if ((this._activity != value))
				{
					this.SendPropertyChanging();
					this._activity = value;
					this.SendPropertyChanged("activity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="out", Storage="_out", DbType="Bit")]
		public System.Nullable<bool> @out
		{
			get
			{
				return this._out;
			}
			set
			{
				if ((this._out != value))
				{
					this.SendPropertyChanging();
					this._out = value;
					this.SendPropertyChanged("@out");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uploaded", DbType="Char(1) NOT NULL")]
		public char uploaded
		{
			get
			{
				return this._uploaded;
			}
			set
			{
				if ((this._uploaded != value))
				{
					this.SendPropertyChanging();
					this._uploaded = value;
					this.SendPropertyChanged("uploaded");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_battery", DbType="TinyInt")]
		public System.Nullable<byte> battery
		{
			get
			{
				return this._battery;
			}
			set
			{
				if ((this._battery != value))
				{
					this.SendPropertyChanging();
					this._battery = value;
					this.SendPropertyChanged("battery");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_addedby", DbType="Int")]
		public System.Nullable<int> addedby
		{
			get
			{
				return this._addedby;
			}
			set
			{
				if ((this._addedby != value))
				{
					this.SendPropertyChanging();
					this._addedby = value;
					this.SendPropertyChanged("addedby");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_newread", DbType="Char(1) NOT NULL")]
		public char newread
		{
			get
			{
				return this._newread;
			}
			set
			{
				if ((this._newread != value))
				{
					this.SendPropertyChanging();
					this._newread = value;
					this.SendPropertyChanged("newread");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
