/*
 * Maps rows of the dbo.wo_ib table to objects for LINQ to SQL, with one property per column, and
 * raises change notifications so a DataContext can track edits. Every setter does nothing if the
 * new value equals the stored one. Otherwise it runs a fixed sequence: the partial OnXChanging
 * hook, PropertyChanging, the field write, PropertyChanged with the property name, then
 * OnXChanged. The partial hooks have no effect unless another part of this partial class
 * implements them.
 */
#pragma warning disable 1591

namespace CydaNix
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.wo_ib")]
	public partial class wo_ib : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so listeners learn only that some property is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private System.Nullable<int> _wo_id;
		
		private string _ib_id;
		
		private char _uploaded;
		
		private System.Nullable<System.DateTime> _ends;
		
		private System.Nullable<System.DateTime> _starts;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnidChanging(int value);
		partial void OnidChanged();
		partial void Onwo_idChanging(System.Nullable<int> value);
		partial void Onwo_idChanged();
		partial void Onib_idChanging(string value);
		partial void Onib_idChanged();
		partial void OnuploadedChanging(char value);
		partial void OnuploadedChanged();
		partial void OnendsChanging(System.Nullable<System.DateTime> value);
		partial void OnendsChanged();
		partial void OnstartsChanging(System.Nullable<System.DateTime> value);
		partial void OnstartsChanged();
		#endregion
		
		public wo_ib()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert copies the generated
		/// value back into _id after an insert. Until then a new object reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				// The equality guard keeps repeated assignments of the same value from raising
				// events, so an unchanged value never marks the entity as modified.
				if ((this._id != value))
				{
					this.OnidChanging(value);
					// Changing fires before the field is written so a listener can still read the
					// old value, and Changed fires after it.
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wo_id", DbType="Int")]
		public System.Nullable<int> wo_id
		{
			get
			{
				return this._wo_id;
			}
			set
			{
				if ((this._wo_id != value))
				{
					this.Onwo_idChanging(value);
					this.SendPropertyChanging();
					this._wo_id = value;
					this.SendPropertyChanged("wo_id");
					this.Onwo_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ib_id", DbType="VarChar(16)")]
		public string ib_id
		{
			get
			{
				return this._ib_id;
			}
			set
			{
				// String inequality compares contents rather than references, so assigning an
				// equal string that is a different instance raises nothing.
				if ((this._ib_id != value))
				{
					this.Onib_idChanging(value);
					this.SendPropertyChanging();
					this._ib_id = value;
					this.SendPropertyChanged("ib_id");
					this.Onib_idChanged();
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
					this.OnuploadedChanging(value);
					this.SendPropertyChanging();
					this._uploaded = value;
					this.SendPropertyChanged("uploaded");
					this.OnuploadedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ends", DbType="DateTime")]
		public System.Nullable<System.DateTime> ends
		{
			get
			{
				return this._ends;
			}
			set
			{
				// Lifted nullable comparison treats two nulls as equal and null versus any date as
				// different, so clearing a set date still notifies.
				if ((this._ends != value))
				{
					this.OnendsChanging(value);
					this.SendPropertyChanging();
					this._ends = value;
					this.SendPropertyChanged("ends");
					this.OnendsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_starts", DbType="DateTime")]
		public System.Nullable<System.DateTime> starts
		{
			get
			{
				return this._starts;
			}
			set
			{
				if ((this._starts != value))
				{
					this.OnstartsChanging(value);
					this.SendPropertyChanging();
					this._starts = value;
					this.SendPropertyChanged("starts");
					this.OnstartsChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event is null, and the check skips raising it.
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
