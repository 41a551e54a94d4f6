#pragma warning disable 1591

namespace ExportPI8
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AudioTrigger")]
	public class AudioTrigger : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _id;
		
		private string _pk;
		
		private string _system_name;
		
		private byte _line_no;
		
		private bool _is_enable_trigger;
		
		private string _trigger_mode;
		
		private string _trigger_eout_id;
		
		private byte _trigger_detect;
		
		private short _trigger_duration;
		
		private short _trigger_level;
		
		public AudioTrigger()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_trigger", DbType="Bit NOT NULL")]
		public bool is_enable_trigger
		{
			get
			{
				return this._is_enable_trigger;
			}
			set
			{
				if ((this._is_enable_trigger != value))
				{
					this.SendPropertyChanging();
					this._is_enable_trigger = value;
					this.SendPropertyChanged("is_enable_trigger");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_mode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string trigger_mode
		{
			get
			{
				return this._trigger_mode;
			}
			set
			{
				if ((this._trigger_mode != value))
				{
					this.SendPropertyChanging();
					this._trigger_mode = value;
					this.SendPropertyChanged("trigger_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_eout_id", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string trigger_eout_id
		{
			get
			{
				return this._trigger_eout_id;
			}
			set
			{
				if ((this._trigger_eout_id != value))
				{
					this.SendPropertyChanging();
					this._trigger_eout_id = value;
					this.SendPropertyChanged("trigger_eout_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_detect", DbType="TinyInt NOT NULL")]
		public byte trigger_detect
		{
			get
			{
				return this._trigger_detect;
			}
			set
			{
				if ((this._trigger_detect != value))
				{
					this.SendPropertyChanging();
					this._trigger_detect = value;
					this.SendPropertyChanged("trigger_detect");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_duration", DbType="SmallInt NOT NULL")]
		public short trigger_duration
		{
			get
			{
				return this._trigger_duration;
			}
			set
			{
				if ((this._trigger_duration != value))
				{
					this.SendPropertyChanging();
					this._trigger_duration = value;
					this.SendPropertyChanged("trigger_duration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_level", DbType="SmallInt NOT NULL")]
		public short trigger_level
		{
			get
			{
				return this._trigger_level;
			}
			set
			{
				if ((this._trigger_level != value))
				{
					this.SendPropertyChanging();
					this._trigger_level = value;
					this.SendPropertyChanged("trigger_level");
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
