using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Windows;
using COMMON.COMMON;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
		/// <summary>
		/// Builds the SamplingAdjust block for the current system: one 4-byte header per row,
		/// followed by each column packed by GetByteData in a fixed order. Returns null when the
		/// system has no rows, so callers must check for null before using the result.
		/// </summary>
		private byte[] GetSamplingAdjust_pi8()
		{
			// Single quotes in the system name are doubled so that a name like O'Neil is matched
			// literally by the DataTable filter. A null SystemName is treated as an empty name.
			// Sorting by pk keeps the row order, and so the byte layout, the same on every run.
			DataRow[] SelectedRows = DB.SamplingAdjust.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			// With no matching rows, no stream is built and the method returns null rather than an
			// empty array.
			if (SelectedRows.Count() != 0)
			{
				// This buffer is reused for every column of every row. Each value is written to
				// the stream before the next call replaces it.
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				// Rows are written back to back, each with its own header. For example, 3 rows
				// produce 3 headers, which is 12 header bytes, plus the column data of each row.
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)tbl_NO.SamplingAdjust); // tbl No
                    // The size bytes are written as zero and this method never fills them in. The
                    // order is low byte first, then high byte.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    // The column-count byte is also left at zero here.
                    qMemory.WriteByte((byte)0x00); // total count of column

                    // The order of these calls fixes the order of the columns in the output.
                    // Adding, removing or moving a line changes the layout the receiving side
                    // reads.
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.system_name, Row[SamplingAdjustColNO.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.pk, Row[SamplingAdjustColNO.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // Unboxing needs the stored value to be exactly Int16. A different numeric
                    // type, or DBNull, throws InvalidCastException, and that aborts the whole
                    // block.
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.id, (short)Row[SamplingAdjustColNO.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // String columns go through ToString. A DBNull value becomes an empty string
                    // instead of throwing.
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn_mode, Row[SamplingAdjustColNO.syn_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn1_dest_ip, Row[SamplingAdjustColNO.syn1_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn2_dest_ip, Row[SamplingAdjustColNO.syn2_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn3_dest_ip, Row[SamplingAdjustColNO.syn3_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn4_dest_ip, Row[SamplingAdjustColNO.syn4_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn5_dest_ip, Row[SamplingAdjustColNO.syn5_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn6_dest_ip, Row[SamplingAdjustColNO.syn6_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn7_dest_ip, Row[SamplingAdjustColNO.syn7_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn8_dest_ip, Row[SamplingAdjustColNO.syn8_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn9_dest_ip, Row[SamplingAdjustColNO.syn9_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn10_dest_ip, Row[SamplingAdjustColNO.syn10_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn11_dest_ip, Row[SamplingAdjustColNO.syn11_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn12_dest_ip, Row[SamplingAdjustColNO.syn12_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn13_dest_ip, Row[SamplingAdjustColNO.syn13_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn14_dest_ip, Row[SamplingAdjustColNO.syn14_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn15_dest_ip, Row[SamplingAdjustColNO.syn15_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn16_dest_ip, Row[SamplingAdjustColNO.syn16_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // Ports are unboxed as Int32, so the DataTable column must hold int values.
                    // Any other type, or DBNull, throws here.
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn1_dest_port, (int)Row[SamplingAdjustColNO.syn1_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn2_dest_port, (int)Row[SamplingAdjustColNO.syn2_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn3_dest_port, (int)Row[SamplingAdjustColNO.syn3_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn4_dest_port, (int)Row[SamplingAdjustColNO.syn4_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn5_dest_port, (int)Row[SamplingAdjustColNO.syn5_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn6_dest_port, (int)Row[SamplingAdjustColNO.syn6_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn7_dest_port, (int)Row[SamplingAdjustColNO.syn7_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn8_dest_port, (int)Row[SamplingAdjustColNO.syn8_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn9_dest_port, (int)Row[SamplingAdjustColNO.syn9_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn10_dest_port, (int)Row[SamplingAdjustColNO.syn10_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn11_dest_port, (int)Row[SamplingAdjustColNO.syn11_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn12_dest_port, (int)Row[SamplingAdjustColNO.syn12_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn13_dest_port, (int)Row[SamplingAdjustColNO.syn13_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn14_dest_port, (int)Row[SamplingAdjustColNO.syn14_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn15_dest_port, (int)Row[SamplingAdjustColNO.syn15_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn16_dest_port, (int)Row[SamplingAdjustColNO.syn16_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // The source and multi settings are sent as text, whatever type the column
                    // stores.
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn_source, Row[SamplingAdjustColNO.syn_source.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.SamplingAdjust, (byte)SamplingAdjustColNO.syn_multi, Row[SamplingAdjustColNO.syn_multi.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
				}
				// The stream is read back from position 0, because writing has left the position
				// at the end.
				qData = null;
				qData = new byte[qMemory.Length];
				qMemory.Seek(0, SeekOrigin.Begin);
				// The length is cast to int, so the block is limited to int.MaxValue bytes.
				qMemory.Read(qData, 0, (int)qMemory.Length);
				// The stream is closed only on this path. An exception thrown earlier leaves it to
				// the garbage collector.
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}

        /// <summary>
        /// Builds the EquipmentPagSetting block for the current system. The row layout is the same
        /// as the other tables: a 4-byte header, then the columns in a fixed order. Returns null
        /// when there are no rows.
        /// </summary>
        private byte[] GetEquipmentPagSetting_pi8()
		{
            // The filter uses the same quote escaping and pk ordering as the other tables, so the
            // row order is stable.
            DataRow[] SelectedRows = DB.EquipmentPagSetting.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			// No rows means a null return, not an empty array.
			if (SelectedRows.Count() != 0)
			{
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)tbl_NO.EquipmentPagSetting); // tbl No
                    // The size and column-count bytes are placeholders and are written as zero.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    qMemory.WriteByte((byte)0x00); // total count of column

                    // The column order below is the wire order for this table.
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.system_name, Row[EquipmentPagSettingColNO.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.pk, Row[EquipmentPagSettingColNO.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // The id and pag_no values must be stored as Int16 for these unboxing casts to
                    // succeed.
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.id, (short)Row[EquipmentPagSettingColNO.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.pag_no, (short)Row[EquipmentPagSettingColNO.pag_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // Every line, pa and contact flag is unboxed as bool. A DBNull in any of these
                    // columns throws and aborts the block.
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line1, (bool)Row[EquipmentPagSettingColNO.line1.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line2, (bool)Row[EquipmentPagSettingColNO.line2.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line3, (bool)Row[EquipmentPagSettingColNO.line3.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line4, (bool)Row[EquipmentPagSettingColNO.line4.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line5, (bool)Row[EquipmentPagSettingColNO.line5.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line6, (bool)Row[EquipmentPagSettingColNO.line6.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line7, (bool)Row[EquipmentPagSettingColNO.line7.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line8, (bool)Row[EquipmentPagSettingColNO.line8.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line9, (bool)Row[EquipmentPagSettingColNO.line9.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line10, (bool)Row[EquipmentPagSettingColNO.line10.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line11, (bool)Row[EquipmentPagSettingColNO.line11.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line12, (bool)Row[EquipmentPagSettingColNO.line12.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line13, (bool)Row[EquipmentPagSettingColNO.line13.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line14, (bool)Row[EquipmentPagSettingColNO.line14.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line15, (bool)Row[EquipmentPagSettingColNO.line15.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.line16, (bool)Row[EquipmentPagSettingColNO.line16.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.pa1, (bool)Row[EquipmentPagSettingColNO.pa1.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.pa2, (bool)Row[EquipmentPagSettingColNO.pa2.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact1, (bool)Row[EquipmentPagSettingColNO.contact1.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact2, (bool)Row[EquipmentPagSettingColNO.contact2.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact3, (bool)Row[EquipmentPagSettingColNO.contact3.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact4, (bool)Row[EquipmentPagSettingColNO.contact4.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact5, (bool)Row[EquipmentPagSettingColNO.contact5.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact6, (bool)Row[EquipmentPagSettingColNO.contact6.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact7, (bool)Row[EquipmentPagSettingColNO.contact7.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact8, (bool)Row[EquipmentPagSettingColNO.contact8.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact9, (bool)Row[EquipmentPagSettingColNO.contact9.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact10, (bool)Row[EquipmentPagSettingColNO.contact10.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact11, (bool)Row[EquipmentPagSettingColNO.contact11.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact12, (bool)Row[EquipmentPagSettingColNO.contact12.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact13, (bool)Row[EquipmentPagSettingColNO.contact13.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact14, (bool)Row[EquipmentPagSettingColNO.contact14.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact15, (bool)Row[EquipmentPagSettingColNO.contact15.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.EquipmentPagSetting, (byte)EquipmentPagSettingColNO.contact16, (bool)Row[EquipmentPagSettingColNO.contact16.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
				}
				// The buffer is copied out from the start of the stream, the same way as in the
				// other tables.
				qData = null;
				qData = new byte[qMemory.Length];
				qMemory.Seek(0, SeekOrigin.Begin);
				qMemory.Read(qData, 0, (int)qMemory.Length);
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}

        /// <summary>
        /// Builds the Station block for the current system, one header plus about 90 columns per
        /// row. Returns null when there are no rows.
        /// </summary>
        private byte[] GetStation_pi8()
        {
            // The filter escapes quotes and sorts by pk, the same as the other tables.
            DataRow[] SelectedRows = DB.Station.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			if (SelectedRows.Count() != 0)
			{
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)tbl_NO.Station); // tbl No
                    // The size and column-count bytes are zero placeholders.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    qMemory.WriteByte((byte)0x00); // total count of column

                    // The column order below defines the byte layout of a Station row. Keep it in
                    // step with StationColNO and with the reader.
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.system_name, Row[StationColNO.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.pk, Row[StationColNO.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.id, (short)Row[StationColNO.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // The byte, int, short and bool casts in this method are unboxing conversions.
                    // Each column's stored type must match its cast exactly, or an
                    // InvalidCastException stops the whole block.
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.line_no, (byte)Row[StationColNO.line_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.sta_type, Row[StationColNO.sta_type.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // sta_no is unboxed as Int32, unlike id, which is Int16.
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.sta_no, (int)Row[StationColNO.sta_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.sta_name, Row[StationColNO.sta_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.block_gr_no, (byte)Row[StationColNO.block_gr_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_pag, (bool)Row[StationColNO.is_enable_pag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_emerg_pag, (bool)Row[StationColNO.is_enable_emerg_pag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_ctrl, (bool)Row[StationColNO.is_enable_ctrl.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_monitor, (bool)Row[StationColNO.is_enable_monitor.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.door_sta_timer, (bool)Row[StationColNO.door_sta_timer.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_emerg_call, (bool)Row[StationColNO.is_enable_emerg_call.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_trigger_setting, (bool)Row[StationColNO.is_trigger_setting.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.receipt_mode, (bool)Row[StationColNO.receipt_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.auto_callsig, (bool)Row[StationColNO.auto_callsig.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.manual_callsig, (bool)Row[StationColNO.manual_callsig.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.priority_call_level, (byte)Row[StationColNO.priority_call_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // These number and member columns are sent as text, and a DBNull value becomes
                    // an empty string.
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.rec_id, Row[StationColNO.rec_id.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.door_remote, Row[StationColNO.door_remote.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.calling_no, Row[StationColNO.calling_no.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no1, Row[StationColNO.called_no1.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no2, Row[StationColNO.called_no2.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no3, Row[StationColNO.called_no3.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no4, Row[StationColNO.called_no4.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no5, Row[StationColNO.called_no5.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no6, Row[StationColNO.called_no6.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no7, Row[StationColNO.called_no7.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.called_no8, Row[StationColNO.called_no8.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member1, Row[StationColNO.gr_member1.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member2, Row[StationColNO.gr_member2.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member3, Row[StationColNO.gr_member3.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member4, Row[StationColNO.gr_member4.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member5, Row[StationColNO.gr_member5.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member6, Row[StationColNO.gr_member6.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member7, Row[StationColNO.gr_member7.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member8, Row[StationColNO.gr_member8.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member9, Row[StationColNO.gr_member9.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member10, Row[StationColNO.gr_member10.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member11, Row[StationColNO.gr_member11.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member12, Row[StationColNO.gr_member12.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member13, Row[StationColNO.gr_member13.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member14, Row[StationColNO.gr_member14.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.gr_member15, Row[StationColNO.gr_member15.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.mic_level, (byte)Row[StationColNO.mic_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.sp_level, (byte)Row[StationColNO.sp_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.sig_level, (byte)Row[StationColNO.sig_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.priority_sta, (bool)Row[StationColNO.priority_sta.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.priority_lim, (bool)Row[StationColNO.priority_lim.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.mon_time, (byte)Row[StationColNO.mon_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.mon_alert, Row[StationColNO.mon_alert.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.onetouch7, Row[StationColNO.onetouch7.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.onetouch8, Row[StationColNO.onetouch8.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.onetouch9, Row[StationColNO.onetouch9.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.onetouch0, Row[StationColNO.onetouch0.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.onetouch_oh, Row[StationColNO.onetouch_oh.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.bgm_mode, (byte)Row[StationColNO.bgm_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.remote, (byte)Row[StationColNO.remote.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_msg_pag, (bool)Row[StationColNO.is_enable_msg_pag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.start_mode, Row[StationColNO.start_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.repeat_param, (byte)Row[StationColNO.repeat_param.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.msg_pag_id, (short)Row[StationColNO.msg_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.interlock_mode, Row[StationColNO.interlock_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.interlock_contact, Row[StationColNO.interlock_contact.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.rec_mode, (byte)Row[StationColNO.rec_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_internal_eout, (bool)Row[StationColNO.is_enable_internal_eout.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.mpag_direction, Row[StationColNO.mpag_direction.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.internal_eout_mode, Row[StationColNO.internal_eout_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.mpag_priority_order, Row[StationColNO.mpag_priority_order.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_enable_invalid_mpag, (bool)Row[StationColNO.is_enable_invalid_mpag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // The start and stop times are passed as their ToString form, so the text
                    // depends on the stored type's string conversion.
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.invalid_mpag_start_time, Row[StationColNO.invalid_mpag_start_time.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.invalid_mpag_stop_time, Row[StationColNO.invalid_mpag_stop_time.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.sp_talking, (bool)Row[StationColNO.sp_talking.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.sp_paging, (bool)Row[StationColNO.sp_paging.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.ein_dial, Row[StationColNO.ein_dial.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.second_call_level, (byte)Row[StationColNO.second_call_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.third_call_level, (byte)Row[StationColNO.third_call_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.talkkey_mode, (bool)Row[StationColNO.talkkey_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // talkkey_timeout and chime_vol are Int16 columns, while the other level
                    // values in this table are single bytes.
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.talkkey_timeout, (short)Row[StationColNO.talkkey_timeout.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.start_chime, (byte)Row[StationColNO.start_chime.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.end_chime, (byte)Row[StationColNO.end_chime.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.chime_vol, (short)Row[StationColNO.chime_vol.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // delay_time is sent as text rather than as a number.
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.delay_time, Row[StationColNO.delay_time.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.setting_priority, (byte)Row[StationColNO.setting_priority.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.num_of_rm, (byte)Row[StationColNO.num_of_rm.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_restriction, (bool)Row[StationColNO.is_restriction.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.activation_code, Row[StationColNO.activation_code.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.is_long_press, (bool)Row[StationColNO.is_long_press.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.Station, (byte)StationColNO.msg_mute, (byte)Row[StationColNO.msg_mute.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
				}
				// The stream is read back from the start, and the block size is limited by the int
				// cast of the length.
				qData = null;
				qData = new byte[qMemory.Length];
				qMemory.Seek(0, SeekOrigin.Begin);
				qMemory.Read(qData, 0, (int)qMemory.Length);
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}
		
        /// <summary>
        /// Builds the AF block for the current system. Returns null when there are no rows. The
        /// last column, mic_line, is optional in practice (see below).
        /// </summary>
        private byte[] GetAF_pi8()
        {
            // The filter uses the same escaping and pk ordering as the other tables.
            DataRow[] SelectedRows = DB.AF.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			if (SelectedRows.Count() != 0)
			{
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)tbl_NO.AF); // tbl No
                    // The size and column-count bytes are zero placeholders.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    qMemory.WriteByte((byte)0x00); // total count of column

                    // The column order below is the wire order for AF rows.
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.system_name, Row[AFColNO.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.pk, Row[AFColNO.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.id, (short)Row[AFColNO.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.af_mode, Row[AFColNO.af_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.input_level, (byte)Row[AFColNO.input_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.output_level, (byte)Row[AFColNO.output_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in1_pag_id, (short)Row[AFColNO.in1_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in2_pag_id, (short)Row[AFColNO.in2_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in3_pag_id, (short)Row[AFColNO.in3_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in4_pag_id, (short)Row[AFColNO.in4_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in5_pag_id, (short)Row[AFColNO.in5_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in6_pag_id, (short)Row[AFColNO.in6_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in7_pag_id, (short)Row[AFColNO.in7_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.in8_pag_id, (short)Row[AFColNO.in8_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.schedule_id, (byte)Row[AFColNO.schedule_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.is_enable_clock_adjust, (bool)Row[AFColNO.is_enable_clock_adjust.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.clock_adjust_start, Row[AFColNO.clock_adjust_start.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.clock_adjust_stop, Row[AFColNO.clock_adjust_stop.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // The sig times are unboxed as Int16.
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig1_time, (short)Row[AFColNO.sig1_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig2_time, (short)Row[AFColNO.sig2_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig3_time, (short)Row[AFColNO.sig3_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig4_time, (short)Row[AFColNO.sig4_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig5_time, (short)Row[AFColNO.sig5_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig6_time, (short)Row[AFColNO.sig6_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig7_time, (short)Row[AFColNO.sig7_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig8_time, (short)Row[AFColNO.sig8_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.sig9_time, (short)Row[AFColNO.sig9_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.ext_ctrl_id, Row[AFColNO.ext_ctrl_id.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.ext_ctrl_time, (short)Row[AFColNO.ext_ctrl_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // mic_line is written inside its own try. If the column is missing, holds
                    // DBNull or has another type, the exception is logged and the row simply ends
                    // after ext_ctrl_time. The other rows and columns are still written, so AF
                    // rows can differ in length.
                    try
                    {
                        qData = GetByteData((byte)tbl_NO.AF, (byte)AFColNO.mic_line, (bool)Row[AFColNO.mic_line.ToString()]);
                        qMemory.Write(qData, 0, qData.Length);
                    }
                    catch(Exception e) { WriteLog Log = new WriteLog(e); }
				}
				// The whole stream, from position 0, becomes the returned block.
				qData = null;
				qData = new byte[qMemory.Length];
				qMemory.Seek(0, SeekOrigin.Begin);
				qMemory.Read(qData, 0, (int)qMemory.Length);
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}
    }
}
