#pragma warning disable 1591

namespace ExportPI8
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AF")]
	public class AF : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _id;
		
		private string _pk;
		
		private string _system_name;
		
		private string _af_mode;
		
		private byte _input_level;
		
		private byte _output_level;
		
		private short _in1_pag_id;
		
		private short _in2_pag_id;
		
		private short _in3_pag_id;
		
		private short _in4_pag_id;
		
		private short _in5_pag_id;
		
		private short _in6_pag_id;
		
		private short _in7_pag_id;
		
		private short _in8_pag_id;
		
		private byte _schedule_id;
		
		private bool _is_enable_clock_adjust;
		
		private string _clock_adjust_start;
		
		private string _clock_adjust_stop;
		
		private short _sig1_time;
		
		private short _sig2_time;
		
		private short _sig3_time;
		
		private short _sig4_time;
		
		private short _sig5_time;
		
		private short _sig6_time;
		
		private short _sig7_time;
		
		private short _sig8_time;
		
		private short _sig9_time;
		
		private string _ext_ctrl_id;
		
		private short _ext_ctrl_time;
		
    public AF()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pk", DbType="VarChar(24) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_af_mode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string af_mode
		{
			get
			{
				return this._af_mode;
			}
			set
			{
				if ((this._af_mode != value))
				{
					this.SendPropertyChanging();
					this._af_mode = value;
					this.SendPropertyChanged("af_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_input_level", DbType="TinyInt NOT NULL")]
		public byte input_level
		{
			get
			{
				return this._input_level;
			}
			set
			{
				if ((this._input_level != value))
				{
					this.SendPropertyChanging();
					this._input_level = value;
					this.SendPropertyChanged("input_level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_output_level", DbType="TinyInt NOT NULL")]
		public byte output_level
		{
			get
			{
				return this._output_level;
			}
			set
			{
				if ((this._output_level != value))
				{
					this.SendPropertyChanging();
					this._output_level = value;
					this.SendPropertyChanged("output_level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in1_pag_id", DbType="SmallInt NOT NULL")]
		public short in1_pag_id
		{
			get
			{
				return this._in1_pag_id;
			}
			set
			{
				if ((this._in1_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in1_pag_id = value;
					this.SendPropertyChanged("in1_pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in2_pag_id", DbType="SmallInt NOT NULL")]
		public short in2_pag_id
		{
			get
			{
				return this._in2_pag_id;
			}
			set
			{
				if ((this._in2_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in2_pag_id = value;
					this.SendPropertyChanged("in2_pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in3_pag_id", DbType="SmallInt NOT NULL")]
		public short in3_pag_id
		{
			get
			{
				return this._in3_pag_id;
			}
			set
			{
				if ((this._in3_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in3_pag_id = value;
					this.SendPropertyChanged("in3_pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in4_pag_id", DbType="SmallInt NOT NULL")]
		public short in4_pag_id
		{
			get
			{
				return this._in4_pag_id;
			}
			set
			{
				if ((this._in4_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in4_pag_id = value;
					this.SendPropertyChanged("in4_pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in5_pag_id", DbType="SmallInt NOT NULL")]
		public short in5_pag_id
		{
			get
			{
				return this._in5_pag_id;
			}
			set
			{
				if ((this._in5_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in5_pag_id = value;
					this.SendPropertyChanged("in5_pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in6_pag_id", DbType="SmallInt NOT NULL")]
		public short in6_pag_id
		{
			get
			{
				return this._in6_pag_id;
			}
			set
			{
				if ((this._in6_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in6_pag_id = value;
					this.SendPropertyChanged("in6_pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in7_pag_id", DbType="SmallInt NOT NULL")]
		public short in7_pag_id
		{
			get
			{
				return this._in7_pag_id;
			}
			set
			{
				if ((this._in7_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in7_pag_id = value;
					this.SendPropertyChanged("in7_pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_in8_pag_id", DbType="SmallInt NOT NULL")]
		public short in8_pag_id
		{
			get
			{
				return this._in8_pag_id;
			}
			set
			{
				if ((this._in8_pag_id != value))
				{
					this.SendPropertyChanging();
					this._in8_pag_id = value;
					this.SendPropertyChanged("in8_pag_id");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_clock_adjust", DbType="Bit NOT NULL")]
		public bool is_enable_clock_adjust
		{
			get
			{
				return this._is_enable_clock_adjust;
			}
			set
			{
				if ((this._is_enable_clock_adjust != value))
				{
					this.SendPropertyChanging();
					this._is_enable_clock_adjust = value;
					this.SendPropertyChanged("is_enable_clock_adjust");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clock_adjust_start", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string clock_adjust_start
		{
			get
			{
				return this._clock_adjust_start;
			}
			set
			{
				if ((this._clock_adjust_start != value))
				{
					this.SendPropertyChanging();
					this._clock_adjust_start = value;
					this.SendPropertyChanged("clock_adjust_start");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clock_adjust_stop", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string clock_adjust_stop
		{
			get
			{
				return this._clock_adjust_stop;
			}
			set
			{
				if ((this._clock_adjust_stop != value))
				{
					this.SendPropertyChanging();
					this._clock_adjust_stop = value;
					this.SendPropertyChanged("clock_adjust_stop");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig1_time", DbType="SmallInt NOT NULL")]
		public short sig1_time
		{
			get
			{
				return this._sig1_time;
			}
			set
			{
				if ((this._sig1_time != value))
				{
					this.SendPropertyChanging();
					this._sig1_time = value;
					this.SendPropertyChanged("sig1_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig2_time", DbType="SmallInt NOT NULL")]
		public short sig2_time
		{
			get
			{
				return this._sig2_time;
			}
			set
			{
				if ((this._sig2_time != value))
				{
					this.SendPropertyChanging();
					this._sig2_time = value;
					this.SendPropertyChanged("sig2_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig3_time", DbType="SmallInt NOT NULL")]
		public short sig3_time
		{
			get
			{
				return this._sig3_time;
			}
			set
			{
				if ((this._sig3_time != value))
				{
					this.SendPropertyChanging();
					this._sig3_time = value;
					this.SendPropertyChanged("sig3_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig4_time", DbType="SmallInt NOT NULL")]
		public short sig4_time
		{
			get
			{
				return this._sig4_time;
			}
			set
			{
				if ((this._sig4_time != value))
				{
					this.SendPropertyChanging();
					this._sig4_time = value;
					this.SendPropertyChanged("sig4_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig5_time", DbType="SmallInt NOT NULL")]
		public short sig5_time
		{
			get
			{
				return this._sig5_time;
			}
			set
			{
				if ((this._sig5_time != value))
				{
					this.SendPropertyChanging();
					this._sig5_time = value;
					this.SendPropertyChanged("sig5_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig6_time", DbType="SmallInt NOT NULL")]
		public short sig6_time
		{
			get
			{
				return this._sig6_time;
			}
			set
			{
				if ((this._sig6_time != value))
				{
					this.SendPropertyChanging();
					this._sig6_time = value;
					this.SendPropertyChanged("sig6_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig7_time", DbType="SmallInt NOT NULL")]
		public short sig7_time
		{
			get
			{
				return this._sig7_time;
			}
			set
			{
				if ((this._sig7_time != value))
				{
					this.SendPropertyChanging();
					this._sig7_time = value;
					this.SendPropertyChanged("sig7_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig8_time", DbType="SmallInt NOT NULL")]
		public short sig8_time
		{
			get
			{
				return this._sig8_time;
			}
			set
			{
				if ((this._sig8_time != value))
				{
					this.SendPropertyChanging();
					this._sig8_time = value;
					this.SendPropertyChanged("sig8_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig9_time", DbType="SmallInt NOT NULL")]
		public short sig9_time
		{
			get
			{
				return this._sig9_time;
			}
			set
			{
				if ((this._sig9_time != value))
				{
					this.SendPropertyChanging();
					this._sig9_time = value;
					this.SendPropertyChanged("sig9_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_ctrl_id", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string ext_ctrl_id
		{
			get
			{
				return this._ext_ctrl_id;
			}
			set
			{
				if ((this._ext_ctrl_id != value))
				{
					this.SendPropertyChanging();
					this._ext_ctrl_id = value;
					this.SendPropertyChanged("ext_ctrl_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_ctrl_time", DbType="SmallInt NOT NULL")]
		public short ext_ctrl_time
		{
			get
			{
				return this._ext_ctrl_time;
			}
			set
			{
				if ((this._ext_ctrl_time != value))
				{
					this.SendPropertyChanging();
					this._ext_ctrl_time = value;
					this.SendPropertyChanged("ext_ctrl_time");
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
