#pragma warning disable 1591

namespace ExportPI8
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TimeEvent")]
	public class TimeEvent : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _id;
		
		private string _pk;
		
		private string _system_name;
		
		private short _event_no;
		
		private byte _schedule_id;
		
		private string _event_time;
		
		private string _day_of_week;
		
		private string _day;
		
		private short _event_pag_id1;
		
		private short _event_pag_id2;
		
		private short _event_pag_id3;
		
		private short _event_pag_id4;
		
		private short _event_pag_id5;
		
		private short _event_pag_id6;
		
		private short _event_pag_id7;
		
		private short _event_pag_id8;
		
		private short _event_pag_id9;
		
		private short _event_pag_id10;
		
		private byte _event_sig_no;
		
		private bool _is_enable_ctrl;
		
		private string _schedule_name;
		
    public TimeEvent()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_no", DbType="SmallInt NOT NULL")]
		public short event_no
		{
			get
			{
				return this._event_no;
			}
			set
			{
				if ((this._event_no != value))
				{
					this.SendPropertyChanging();
					this._event_no = value;
					this.SendPropertyChanged("event_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_schedule_id", DbType="TinyInt NOT NULL")]
		public byte schedule_id
		{
			get
			{
				return this._schedule_id;
			}
			set
			{
				if ((this._schedule_id != value))
				{
					this.SendPropertyChanging();
					this._schedule_id = value;
					this.SendPropertyChanged("schedule_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_time", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string event_time
		{
			get
			{
				return this._event_time;
			}
			set
			{
				if ((this._event_time != value))
				{
					this.SendPropertyChanging();
					this._event_time = value;
					this.SendPropertyChanged("event_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_day_of_week", DbType="VarChar(27) NOT NULL", CanBeNull=false)]
		public string day_of_week
		{
			get
			{
				return this._day_of_week;
			}
			set
			{
				if ((this._day_of_week != value))
				{
					this.SendPropertyChanging();
					this._day_of_week = value;
					this.SendPropertyChanged("day_of_week");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_day", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string day
		{
			get
			{
				return this._day;
			}
			set
			{
				if ((this._day != value))
				{
					this.SendPropertyChanging();
					this._day = value;
					this.SendPropertyChanged("day");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id1", DbType="SmallInt NOT NULL")]
		public short event_pag_id1
		{
			get
			{
				return this._event_pag_id1;
			}
			set
			{
				if ((this._event_pag_id1 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id1 = value;
					this.SendPropertyChanged("event_pag_id1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id2", DbType="SmallInt NOT NULL")]
		public short event_pag_id2
		{
			get
			{
				return this._event_pag_id2;
			}
			set
			{
				if ((this._event_pag_id2 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id2 = value;
					this.SendPropertyChanged("event_pag_id2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id3", DbType="SmallInt NOT NULL")]
		public short event_pag_id3
		{
			get
			{
				return this._event_pag_id3;
			}
			set
			{
				if ((this._event_pag_id3 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id3 = value;
					this.SendPropertyChanged("event_pag_id3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id4", DbType="SmallInt NOT NULL")]
		public short event_pag_id4
		{
			get
			{
				return this._event_pag_id4;
			}
			set
			{
				if ((this._event_pag_id4 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id4 = value;
					this.SendPropertyChanged("event_pag_id4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id5", DbType="SmallInt NOT NULL")]
		public short event_pag_id5
		{
			get
			{
				return this._event_pag_id5;
			}
			set
			{
				if ((this._event_pag_id5 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id5 = value;
					this.SendPropertyChanged("event_pag_id5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id6", DbType="SmallInt NOT NULL")]
		public short event_pag_id6
		{
			get
			{
				return this._event_pag_id6;
			}
			set
			{
				if ((this._event_pag_id6 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id6 = value;
					this.SendPropertyChanged("event_pag_id6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id7", DbType="SmallInt NOT NULL")]
		public short event_pag_id7
		{
			get
			{
				return this._event_pag_id7;
			}
			set
			{
				if ((this._event_pag_id7 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id7 = value;
					this.SendPropertyChanged("event_pag_id7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id8", DbType="SmallInt NOT NULL")]
		public short event_pag_id8
		{
			get
			{
				return this._event_pag_id8;
			}
			set
			{
				if ((this._event_pag_id8 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id8 = value;
					this.SendPropertyChanged("event_pag_id8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id9", DbType="SmallInt NOT NULL")]
		public short event_pag_id9
		{
			get
			{
				return this._event_pag_id9;
			}
			set
			{
				if ((this._event_pag_id9 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id9 = value;
					this.SendPropertyChanged("event_pag_id9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_pag_id10", DbType="SmallInt NOT NULL")]
		public short event_pag_id10
		{
			get
			{
				return this._event_pag_id10;
			}
			set
			{
				if ((this._event_pag_id10 != value))
				{
					this.SendPropertyChanging();
					this._event_pag_id10 = value;
					this.SendPropertyChanged("event_pag_id10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_event_sig_no", DbType="TinyInt NOT NULL")]
		public byte event_sig_no
		{
			get
			{
				return this._event_sig_no;
			}
			set
			{
				if ((this._event_sig_no != value))
				{
					this.SendPropertyChanging();
					this._event_sig_no = value;
					this.SendPropertyChanged("event_sig_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_ctrl", DbType="Bit NOT NULL")]
		public bool is_enable_ctrl
		{
			get
			{
				return this._is_enable_ctrl;
			}
			set
			{
				if ((this._is_enable_ctrl != value))
				{
					this.SendPropertyChanging();
					this._is_enable_ctrl = value;
					this.SendPropertyChanged("is_enable_ctrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_schedule_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string schedule_name
		{
			get
			{
				return this._schedule_name;
			}
			set
			{
				if ((this._schedule_name != value))
				{
					this.SendPropertyChanging();
					this._schedule_name = value;
					this.SendPropertyChanged("schedule_name");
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
