#pragma warning disable 1591

namespace ExportPI8
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Transfer")]
	public class Transfer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _system_name;
		
		private string _pk;
		
		private short _id;
		
		private byte _line_no;
		
		private string _xfer_abs;
		
		private string _xfer_time;
		
		private string _xfer_noans;
		
		private string _xfer_busy;

		public Transfer()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string system_name
		{
			get
			{
				return this._system_name;
			}
			set
			{
				if ((this._system_name != value))
				{
					this.SendPropertyChanging();
					this._system_name = value;
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pk", DbType="VarChar(32) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string pk
		{
			get
			{
				return this._pk;
			}
			set
			{
				if ((this._pk != value))
				{
					this.SendPropertyChanging();
					this._pk = value;
					this.SendPropertyChanged("pk");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="SmallInt NOT NULL")]
		public short id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line_no", DbType="TinyInt NOT NULL")]
		public byte line_no
		{
			get
			{
				return this._line_no;
			}
			set
			{
				if ((this._line_no != value))
				{
					this.SendPropertyChanging();
					this._line_no = value;
					this.SendPropertyChanged("line_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xfer_abs", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string xfer_abs
		{
			get
			{
				return this._xfer_abs;
			}
			set
			{
				if ((this._xfer_abs != value))
				{
					this.SendPropertyChanging();
					this._xfer_abs = value;
					this.SendPropertyChanged("xfer_abs");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xfer_time", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string xfer_time
		{
			get
			{
				return this._xfer_time;
			}
			set
			{
				if ((this._xfer_time != value))
				{
					this.SendPropertyChanging();
					this._xfer_time = value;
					this.SendPropertyChanged("xfer_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xfer_noans", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string xfer_noans
		{
			get
			{
				return this._xfer_noans;
			}
			set
			{
				if ((this._xfer_noans != value))
				{
					this.SendPropertyChanging();
					this._xfer_noans = value;
					this.SendPropertyChanged("xfer_noans");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xfer_busy", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string xfer_busy
		{
			get
			{
				return this._xfer_busy;
			}
			set
			{
				if ((this._xfer_busy != value))
				{
					this.SendPropertyChanging();
					this._xfer_busy = value;
					this.SendPropertyChanged("xfer_busy");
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
