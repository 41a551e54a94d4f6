/*
 * Turns the rows of four configuration tables in DB (sampling adjust, equipment paging setting,
 * station and AF) into flat byte arrays, keeping only rows whose system_name equals SystemName.
 * The four methods share the same steps. Each filters and sorts its table by pk and returns null
 * when nothing matches. For each row it writes a four-byte header (the table number, then three
 * zero bytes) into one MemoryStream, and then appends the bytes GetByteData returns for every
 * column, in a fixed order. At the end the stream is copied into a new array. DB and SystemName
 * are only read here, so the methods can be called in any order.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Windows;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
		/// <summary>
		/// Builds the sampling adjust block: one record per matching row, 38 fields each
		/// (system_name, pk, id, syn_mode, sixteen destination IPs, sixteen destination ports,
		/// syn_source, syn_multi). The caller gets null when no row matches, so it must tell "no
		/// data" apart from an empty array, which this method never returns.
		/// </summary>
		private byte[] GetSamplingAdjust_pi8()
		{
			// DataTable.Select takes a filter expression and a sort. Each single quote in
			// SystemName is doubled so the name stays one string literal; for example Main's
			// becomes 'Main''s'. A null SystemName is replaced by an empty string so the
			// expression stays well-formed. Sorting on "pk" fixes the order in which records
			// appear in the output.
			DataRow[] SelectedRows = DB.SamplingAdjust.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			// Count() on the returned array is zero when no row matched the filter, and only then
			// does the null branch run.
			if (SelectedRows.Count() != 0)
			{
				// qData is scratch space for each field's bytes and is overwritten by every
				// GetByteData call. It is reused at the end to hold the finished output.
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				// Rows are handled in pk order, and each row adds one whole record: the header
				// followed by all 38 fields. Two matching rows therefore give two back-to-back
				// records, and 8 of the output bytes are header bytes.
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)DBTable.SamplingAdjust); // tbl No
                    // Neither size byte is computed here. Both stay zero in the returned array,
                    // because nothing in this method goes back to patch them after the fields are
                    // written.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    // This third placeholder byte is also zero. The field count of the record is
                    // not computed anywhere in this method.
                    qMemory.WriteByte((byte)0x00); // total count of column

                    // The enum member's name, produced by ToString, must match the DataTable
                    // column name exactly; otherwise the DataRow indexer throws ArgumentException.
                    // The table number and the column's enum value are cast to byte, so they must
                    // be at most 255 to stay distinct. A DBNull in a text column becomes an empty
                    // string through ToString.
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.system_name, Row[DBObj_SamplingAdjust.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // pk is passed as text whatever type the column stores, so its bytes depend on
                    // that type's ToString form.
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.pk, Row[DBObj_SamplingAdjust.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // The cast unboxes the cell value, so the column must store exactly Int16. An
                    // Int32 column or a DBNull cell throws InvalidCastException, and that
                    // exception leaves the whole method.
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.id, (short)Row[DBObj_SamplingAdjust.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // syn_mode goes out as text and comes before the sixteen IP fields in the
                    // record.
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn_mode, Row[DBObj_SamplingAdjust.syn_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // syn1_dest_ip through syn16_dest_ip go out in ascending order as text, in
                    // whatever form the cell's ToString gives. Changing their order changes the
                    // byte layout of every record.
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn1_dest_ip, Row[DBObj_SamplingAdjust.syn1_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn2_dest_ip, Row[DBObj_SamplingAdjust.syn2_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn3_dest_ip, Row[DBObj_SamplingAdjust.syn3_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn4_dest_ip, Row[DBObj_SamplingAdjust.syn4_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn5_dest_ip, Row[DBObj_SamplingAdjust.syn5_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn6_dest_ip, Row[DBObj_SamplingAdjust.syn6_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn7_dest_ip, Row[DBObj_SamplingAdjust.syn7_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn8_dest_ip, Row[DBObj_SamplingAdjust.syn8_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn9_dest_ip, Row[DBObj_SamplingAdjust.syn9_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn10_dest_ip, Row[DBObj_SamplingAdjust.syn10_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn11_dest_ip, Row[DBObj_SamplingAdjust.syn11_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn12_dest_ip, Row[DBObj_SamplingAdjust.syn12_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn13_dest_ip, Row[DBObj_SamplingAdjust.syn13_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn14_dest_ip, Row[DBObj_SamplingAdjust.syn14_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn15_dest_ip, Row[DBObj_SamplingAdjust.syn15_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn16_dest_ip, Row[DBObj_SamplingAdjust.syn16_dest_ip.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // The sixteen destination ports are unboxed as int, so their columns must hold
                    // Int32. Any other numeric type, or DBNull, throws InvalidCastException before
                    // anything is written for that field.
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn1_dest_port, (int)Row[DBObj_SamplingAdjust.syn1_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn2_dest_port, (int)Row[DBObj_SamplingAdjust.syn2_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn3_dest_port, (int)Row[DBObj_SamplingAdjust.syn3_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn4_dest_port, (int)Row[DBObj_SamplingAdjust.syn4_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn5_dest_port, (int)Row[DBObj_SamplingAdjust.syn5_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn6_dest_port, (int)Row[DBObj_SamplingAdjust.syn6_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn7_dest_port, (int)Row[DBObj_SamplingAdjust.syn7_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn8_dest_port, (int)Row[DBObj_SamplingAdjust.syn8_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn9_dest_port, (int)Row[DBObj_SamplingAdjust.syn9_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn10_dest_port, (int)Row[DBObj_SamplingAdjust.syn10_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn11_dest_port, (int)Row[DBObj_SamplingAdjust.syn11_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn12_dest_port, (int)Row[DBObj_SamplingAdjust.syn12_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn13_dest_port, (int)Row[DBObj_SamplingAdjust.syn13_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn14_dest_port, (int)Row[DBObj_SamplingAdjust.syn14_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn15_dest_port, (int)Row[DBObj_SamplingAdjust.syn15_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn16_dest_port, (int)Row[DBObj_SamplingAdjust.syn16_dest_port.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // syn_source and syn_multi are the last two fields of each record. The next
                    // row's header follows right after them.
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn_source, Row[DBObj_SamplingAdjust.syn_source.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.SamplingAdjust, (byte)DBObj_SamplingAdjust.syn_multi, Row[DBObj_SamplingAdjust.syn_multi.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
				}
				// Dropping the reference to the last field's bytes lets qData be reassigned to the
				// full output array.
				qData = null;
				// The array is sized from the total length of the stream, which includes every
				// record and all its headers.
				qData = new byte[qMemory.Length];
				// After the writes the stream position is at the end. Without this rewind, Read
				// would copy 0 bytes and the returned array would be all zeros.
				qMemory.Seek(0, SeekOrigin.Begin);
				// Length is cast to int, so the output must stay under int.MaxValue bytes. The
				// bytes are copied into qData, which stays valid after the stream is closed.
				qMemory.Read(qData, 0, (int)qMemory.Length);
				// The stream is closed only on this normal path. If a field throws an exception
				// earlier, the method exits before reaching this line.
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}

        /// <summary>
        /// Builds the equipment paging setting block in the same layout as the sampling adjust
        /// block. Each record holds 38 fields: system_name, pk, id, pag_no, line1 to line16, pa1,
        /// pa2 and contact1 to contact16. Most of them are boolean flags, passed to the bool
        /// overload of GetByteData.
        /// </summary>
        private byte[] GetEquipmentPagSetting_pi8()
		{
            // Uses the same quote-escaped system_name filter and pk sort as the other methods,
            // applied here to the EquipmentPagSetting table.
            DataRow[] SelectedRows = DB.EquipmentPagSetting.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			// With no matching rows the method returns null without creating the stream.
			if (SelectedRows.Count() != 0)
			{
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				// Each row adds one record. Its field order is fixed by the sequence of calls
				// below, not by the column order of the DataTable.
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)DBTable.EquipmentPagSetting); // tbl No
                    // The table number is followed by the same three zero bytes used in every
                    // record header in this document.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    qMemory.WriteByte((byte)0x00); // total count of column

                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.system_name, Row[DBObj_EquipmentPagSetting.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pk, Row[DBObj_EquipmentPagSetting.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // id and pag_no are both unboxed as short, so their columns must store Int16
                    // and must not be null.
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.id, (short)Row[DBObj_EquipmentPagSetting.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pag_no, (short)Row[DBObj_EquipmentPagSetting.pag_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // line1 through line16 are unboxed as bool and written in ascending order. A
                    // DBNull cell or a column that is not Boolean throws InvalidCastException.
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line1, (bool)Row[DBObj_EquipmentPagSetting.line1.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line2, (bool)Row[DBObj_EquipmentPagSetting.line2.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line3, (bool)Row[DBObj_EquipmentPagSetting.line3.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line4, (bool)Row[DBObj_EquipmentPagSetting.line4.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line5, (bool)Row[DBObj_EquipmentPagSetting.line5.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line6, (bool)Row[DBObj_EquipmentPagSetting.line6.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line7, (bool)Row[DBObj_EquipmentPagSetting.line7.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line8, (bool)Row[DBObj_EquipmentPagSetting.line8.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line9, (bool)Row[DBObj_EquipmentPagSetting.line9.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line10, (bool)Row[DBObj_EquipmentPagSetting.line10.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line11, (bool)Row[DBObj_EquipmentPagSetting.line11.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line12, (bool)Row[DBObj_EquipmentPagSetting.line12.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line13, (bool)Row[DBObj_EquipmentPagSetting.line13.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line14, (bool)Row[DBObj_EquipmentPagSetting.line14.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line15, (bool)Row[DBObj_EquipmentPagSetting.line15.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.line16, (bool)Row[DBObj_EquipmentPagSetting.line16.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // pa1 and pa2 sit between the line flags and the contact flags, and moving
                    // them would shift every later field in the record.
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pa1, (bool)Row[DBObj_EquipmentPagSetting.pa1.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.pa2, (bool)Row[DBObj_EquipmentPagSetting.pa2.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // contact1 through contact16 close each record as sixteen bool fields. The
                    // next row's header follows contact16.
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact1, (bool)Row[DBObj_EquipmentPagSetting.contact1.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact2, (bool)Row[DBObj_EquipmentPagSetting.contact2.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact3, (bool)Row[DBObj_EquipmentPagSetting.contact3.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact4, (bool)Row[DBObj_EquipmentPagSetting.contact4.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact5, (bool)Row[DBObj_EquipmentPagSetting.contact5.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact6, (bool)Row[DBObj_EquipmentPagSetting.contact6.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact7, (bool)Row[DBObj_EquipmentPagSetting.contact7.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact8, (bool)Row[DBObj_EquipmentPagSetting.contact8.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact9, (bool)Row[DBObj_EquipmentPagSetting.contact9.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact10, (bool)Row[DBObj_EquipmentPagSetting.contact10.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact11, (bool)Row[DBObj_EquipmentPagSetting.contact11.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact12, (bool)Row[DBObj_EquipmentPagSetting.contact12.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact13, (bool)Row[DBObj_EquipmentPagSetting.contact13.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact14, (bool)Row[DBObj_EquipmentPagSetting.contact14.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact15, (bool)Row[DBObj_EquipmentPagSetting.contact15.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.EquipmentPagSetting, (byte)DBObj_EquipmentPagSetting.contact16, (bool)Row[DBObj_EquipmentPagSetting.contact16.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
				}
				// The end of this method works the same way as the others: the stream is rewound,
				// copied into an array sized to its length, and closed.
				qData = null;
				qData = new byte[qMemory.Length];
				// Without this rewind the read would start at the end of the stream and leave the
				// array zero-filled.
				qMemory.Seek(0, SeekOrigin.Begin);
				qMemory.Read(qData, 0, (int)qMemory.Length);
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}

        /// <summary>
        /// Builds the station block with 90 fields per record, more than any other table here. The
        /// fields mix byte, short, int, bool and text conversions, so every column's stored type
        /// must match the cast used for it. The output layout is the record header followed by
        /// these fields, in the order of the calls below.
        /// </summary>
        private byte[] GetStation_pi8()
        {
            // Rows come from the Station table, filtered to the current system name and sorted by
            // pk, which sets the order of the station records.
            DataRow[] SelectedRows = DB.Station.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			if (SelectedRows.Count() != 0)
			{
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				// Each station row adds its record in one pass. An exception on any field stops
				// the whole method, and no partial array is returned.
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)DBTable.Station); // tbl No
                    // These placeholder bytes stay zero in this table's headers as well.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    qMemory.WriteByte((byte)0x00); // total count of column

                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.system_name, Row[DBObj_Station.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.pk, Row[DBObj_Station.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // id is unboxed as short, which requires an Int16 column here too.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.id, (short)Row[DBObj_Station.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // line_no is unboxed as byte, so the column must store Byte. SByte, Int16 or
                    // DBNull all throw InvalidCastException.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.line_no, (byte)Row[DBObj_Station.line_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sta_type, Row[DBObj_Station.sta_type.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // sta_no is the one int field in this record, so its column must store Int32,
                    // unlike id, which is Int16.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sta_no, (int)Row[DBObj_Station.sta_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // sta_name goes out as text, and DBNull becomes an empty string.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sta_name, Row[DBObj_Station.sta_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.block_gr_no, (byte)Row[DBObj_Station.block_gr_no.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // The is_enable_* flags and the flags after them, down to manual_callsig, are
                    // unboxed as bool in the order shown.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_pag, (bool)Row[DBObj_Station.is_enable_pag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_emerg_pag, (bool)Row[DBObj_Station.is_enable_emerg_pag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_ctrl, (bool)Row[DBObj_Station.is_enable_ctrl.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_monitor, (bool)Row[DBObj_Station.is_enable_monitor.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.door_sta_timer, (bool)Row[DBObj_Station.door_sta_timer.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_emerg_call, (bool)Row[DBObj_Station.is_enable_emerg_call.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_trigger_setting, (bool)Row[DBObj_Station.is_trigger_setting.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.receipt_mode, (bool)Row[DBObj_Station.receipt_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.auto_callsig, (bool)Row[DBObj_Station.auto_callsig.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.manual_callsig, (bool)Row[DBObj_Station.manual_callsig.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // priority_call_level is unboxed as byte, as are second_call_level and
                    // third_call_level further down.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.priority_call_level, (byte)Row[DBObj_Station.priority_call_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // rec_id and door_remote are passed as text, whatever type their columns
                    // store.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.rec_id, Row[DBObj_Station.rec_id.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.door_remote, Row[DBObj_Station.door_remote.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // calling_no is followed by called_no1 through called_no8, all text and in
                    // ascending order.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.calling_no, Row[DBObj_Station.calling_no.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no1, Row[DBObj_Station.called_no1.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no2, Row[DBObj_Station.called_no2.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no3, Row[DBObj_Station.called_no3.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no4, Row[DBObj_Station.called_no4.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no5, Row[DBObj_Station.called_no5.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no6, Row[DBObj_Station.called_no6.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no7, Row[DBObj_Station.called_no7.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.called_no8, Row[DBObj_Station.called_no8.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // gr_member1 through gr_member15 follow as fifteen text fields, so a record
                    // carries fifteen group members, not sixteen.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member1, Row[DBObj_Station.gr_member1.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member2, Row[DBObj_Station.gr_member2.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member3, Row[DBObj_Station.gr_member3.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member4, Row[DBObj_Station.gr_member4.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member5, Row[DBObj_Station.gr_member5.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member6, Row[DBObj_Station.gr_member6.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member7, Row[DBObj_Station.gr_member7.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member8, Row[DBObj_Station.gr_member8.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member9, Row[DBObj_Station.gr_member9.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member10, Row[DBObj_Station.gr_member10.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member11, Row[DBObj_Station.gr_member11.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member12, Row[DBObj_Station.gr_member12.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member13, Row[DBObj_Station.gr_member13.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member14, Row[DBObj_Station.gr_member14.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.gr_member15, Row[DBObj_Station.gr_member15.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // mic_level, sp_level and sig_level are each unboxed as byte, so their columns
                    // must store Byte.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mic_level, (byte)Row[DBObj_Station.mic_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sp_level, (byte)Row[DBObj_Station.sp_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sig_level, (byte)Row[DBObj_Station.sig_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // priority_sta and priority_lim are bool fields. mon_time after them is a
                    // byte.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.priority_sta, (bool)Row[DBObj_Station.priority_sta.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.priority_lim, (bool)Row[DBObj_Station.priority_lim.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mon_time, (byte)Row[DBObj_Station.mon_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mon_alert, Row[DBObj_Station.mon_alert.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // onetouch7, onetouch8, onetouch9, onetouch0 and onetouch_oh go out as text in
                    // exactly this order, with onetouch0 after onetouch9.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch7, Row[DBObj_Station.onetouch7.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch8, Row[DBObj_Station.onetouch8.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch9, Row[DBObj_Station.onetouch9.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch0, Row[DBObj_Station.onetouch0.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.onetouch_oh, Row[DBObj_Station.onetouch_oh.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // bgm_mode and remote are unboxed as byte.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.bgm_mode, (byte)Row[DBObj_Station.bgm_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.remote, (byte)Row[DBObj_Station.remote.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_msg_pag, (bool)Row[DBObj_Station.is_enable_msg_pag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // start_mode is text, and repeat_param after it is a byte.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.start_mode, Row[DBObj_Station.start_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.repeat_param, (byte)Row[DBObj_Station.repeat_param.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // msg_pag_id is unboxed as short, so it needs an Int16 column.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.msg_pag_id, (short)Row[DBObj_Station.msg_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // interlock_mode and interlock_contact are both passed as text.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.interlock_mode, Row[DBObj_Station.interlock_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.interlock_contact, Row[DBObj_Station.interlock_contact.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.rec_mode, (byte)Row[DBObj_Station.rec_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_internal_eout, (bool)Row[DBObj_Station.is_enable_internal_eout.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // mpag_direction, internal_eout_mode and mpag_priority_order go out as text,
                    // with is_enable_invalid_mpag as a bool after them.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mpag_direction, Row[DBObj_Station.mpag_direction.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.internal_eout_mode, Row[DBObj_Station.internal_eout_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.mpag_priority_order, Row[DBObj_Station.mpag_priority_order.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_enable_invalid_mpag, (bool)Row[DBObj_Station.is_enable_invalid_mpag.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // Both invalid_mpag time fields are converted with ToString, so their text
                    // depends on the column's stored type. For culture-sensitive types such as
                    // DateTime it also depends on the current culture.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.invalid_mpag_start_time, Row[DBObj_Station.invalid_mpag_start_time.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.invalid_mpag_stop_time, Row[DBObj_Station.invalid_mpag_stop_time.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // sp_talking and sp_paging are bool fields. ein_dial after them is text.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sp_talking, (bool)Row[DBObj_Station.sp_talking.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.sp_paging, (bool)Row[DBObj_Station.sp_paging.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.ein_dial, Row[DBObj_Station.ein_dial.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.second_call_level, (byte)Row[DBObj_Station.second_call_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.third_call_level, (byte)Row[DBObj_Station.third_call_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // talkkey_mode is a bool and talkkey_timeout an Int16, so the two need
                    // different column types.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.talkkey_mode, (bool)Row[DBObj_Station.talkkey_mode.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.talkkey_timeout, (short)Row[DBObj_Station.talkkey_timeout.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // start_chime and end_chime are bytes, while chime_vol after them is unboxed
                    // as short.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.start_chime, (byte)Row[DBObj_Station.start_chime.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.end_chime, (byte)Row[DBObj_Station.end_chime.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.chime_vol, (short)Row[DBObj_Station.chime_vol.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // delay_time is passed as text.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.delay_time, Row[DBObj_Station.delay_time.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // setting_priority and num_of_rm are unboxed as byte.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.setting_priority, (byte)Row[DBObj_Station.setting_priority.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.num_of_rm, (byte)Row[DBObj_Station.num_of_rm.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_restriction, (bool)Row[DBObj_Station.is_restriction.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // activation_code is passed as text, in whatever form its column's ToString
                    // gives.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.activation_code, Row[DBObj_Station.activation_code.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.is_long_press, (bool)Row[DBObj_Station.is_long_press.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // msg_mute is the last station field, a byte. The next row's header follows it
                    // directly.
                    qData = GetByteData((byte)DBTable.Station, (byte)DBObj_Station.msg_mute, (byte)Row[DBObj_Station.msg_mute.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
				}
				// The station output is copied out of the stream the same way as in the other
				// methods.
				qData = null;
				qData = new byte[qMemory.Length];
				qMemory.Seek(0, SeekOrigin.Begin);
				// As elsewhere, the int cast limits the block to int.MaxValue bytes.
				qMemory.Read(qData, 0, (int)qMemory.Length);
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}
		
        /// <summary>
        /// Builds the AF block: 29 fields that must always convert, then a final mic_line field. A
        /// failure converting mic_line is caught per row, so a row can produce 30 fields or 29. Any
        /// other conversion failure leaves the method as an exception.
        /// </summary>
        private byte[] GetAF_pi8()
        {
            // Selects AF rows for the current system name, sorted by pk.
            DataRow[] SelectedRows = DB.AF.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
			// When no AF row matches, the caller gets null.
			if (SelectedRows.Count() != 0)
			{
				byte[] qData = null;
				// 개별 데이터 합성을 위한 버터스트림
				MemoryStream qMemory = new MemoryStream();
				// Each AF row adds one record, so records can differ in length when mic_line is
				// skipped for some rows.
				foreach (DataRow Row in SelectedRows)
				{
                    //Header
                    qMemory.WriteByte((byte)DBTable.AF); // tbl No
                    // The header again carries only the table number, followed by three zero
                    // bytes.
                    qMemory.WriteByte((byte)0x00); // total size low
                    qMemory.WriteByte((byte)0x00); // total size high
                    qMemory.WriteByte((byte)0x00); // total count of column

                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.system_name, Row[DBObj_AF.system_name.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.pk, Row[DBObj_AF.pk.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // id is unboxed as short, so it needs an Int16 column.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.id, (short)Row[DBObj_AF.id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // af_mode is text. input_level and output_level after it are bytes.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.af_mode, Row[DBObj_AF.af_mode.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.input_level, (byte)Row[DBObj_AF.input_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.output_level, (byte)Row[DBObj_AF.output_level.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // in1_pag_id through in8_pag_id are unboxed as short, in ascending order.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in1_pag_id, (short)Row[DBObj_AF.in1_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in2_pag_id, (short)Row[DBObj_AF.in2_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in3_pag_id, (short)Row[DBObj_AF.in3_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in4_pag_id, (short)Row[DBObj_AF.in4_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in5_pag_id, (short)Row[DBObj_AF.in5_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in6_pag_id, (short)Row[DBObj_AF.in6_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in7_pag_id, (short)Row[DBObj_AF.in7_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.in8_pag_id, (short)Row[DBObj_AF.in8_pag_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // schedule_id is unboxed as byte, not short like the paging ids above it.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.schedule_id, (byte)Row[DBObj_AF.schedule_id.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // is_enable_clock_adjust is a bool, followed by clock_adjust_start and
                    // clock_adjust_stop as text.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.is_enable_clock_adjust, (bool)Row[DBObj_AF.is_enable_clock_adjust.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // The start and stop values are converted with ToString, so their text follows
                    // the column's stored type.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.clock_adjust_start, Row[DBObj_AF.clock_adjust_start.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.clock_adjust_stop, Row[DBObj_AF.clock_adjust_stop.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    // sig1_time through sig9_time are nine short fields.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig1_time, (short)Row[DBObj_AF.sig1_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig2_time, (short)Row[DBObj_AF.sig2_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig3_time, (short)Row[DBObj_AF.sig3_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig4_time, (short)Row[DBObj_AF.sig4_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig5_time, (short)Row[DBObj_AF.sig5_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig6_time, (short)Row[DBObj_AF.sig6_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig7_time, (short)Row[DBObj_AF.sig7_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig8_time, (short)Row[DBObj_AF.sig8_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.sig9_time, (short)Row[DBObj_AF.sig9_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // ext_ctrl_id goes out as text and ext_ctrl_time as a short.
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.ext_ctrl_id, Row[DBObj_AF.ext_ctrl_id.ToString()].ToString());
                    qMemory.Write(qData, 0, qData.Length);
                    qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.ext_ctrl_time, (short)Row[DBObj_AF.ext_ctrl_time.ToString()]);
                    qMemory.Write(qData, 0, qData.Length);
                    // Only this field is guarded. If the mic_line column is missing, holds DBNull
                    // or is not Boolean, the exception is caught before anything is written. That
                    // row's record then ends after ext_ctrl_time and the loop goes on to the next
                    // row.
                    try
                    {
                        // The write happens only after GetByteData returns, so a failed conversion
                        // never leaves half a field in the stream.
                        qData = GetByteData((byte)DBTable.AF, (byte)DBObj_AF.mic_line, (bool)Row[DBObj_AF.mic_line.ToString()]);
                        qMemory.Write(qData, 0, qData.Length);
                    }
                    catch(Exception e) { WriteLog Log = new WriteLog(e); }
				}
				// The assembled AF records, with or without mic_line per row, are copied out the
				// same way as the other blocks.
				qData = null;
				qData = new byte[qMemory.Length];
				// Rewinding is required here too; without it, Read copies nothing.
				qMemory.Seek(0, SeekOrigin.Begin);
				qMemory.Read(qData, 0, (int)qMemory.Length);
				qMemory.Close();
				return qData;
			}
			else { return null; } // 데이터가 없다면 null 리턴
		}
    }
}
