// Stand-in for android.database: ICursor and MatrixCursor (rows kept in memory).
using System;
using System.Collections.Generic;

namespace Android.Database
{
	public interface ICursor
	{
		int Count { get; }

		bool MoveToFirst();

		bool MoveToNext();

		/// <summary>The column's index, or -1 when the cursor has no such column.</summary>
		int GetColumnIndex(string columnName);

		string GetString(int columnIndex);

		void Close();
	}

	/// <summary>A cursor over rows added in memory; it starts before the first row.</summary>
	public class MatrixCursor : Java.Lang.Object, ICursor
	{
		private readonly string[] _columns;
		private readonly List<object[]> _rows = new List<object[]>();
		private int _position = -1;
		private bool _closed;

		public MatrixCursor(string[] columnNames)
		{
			_columns = columnNames;
		}

		public int Count => _rows.Count;

		public void AddRow(object[] columnValues)
		{
			if (columnValues.Length != _columns.Length)
			{
				throw new ArgumentException($"columnNames.length = {_columns.Length}, columnValues.length = {columnValues.Length}");
			}
			_rows.Add(columnValues);
		}

		public bool MoveToFirst() => MoveTo(0);

		public bool MoveToNext() => MoveTo(_position + 1);

		private bool MoveTo(int position)
		{
			_position = Math.Clamp(position, -1, _rows.Count);
			return _position >= 0 && _position < _rows.Count;
		}

		public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);

		/// <summary>Throws outside a row or the columns, or once closed, as Android's cursors do.</summary>
		public string GetString(int columnIndex)
		{
			if (_closed)
			{
				throw new InvalidOperationException("Attempting to access a closed CursorWindow.");
			}
			if (_position < 0 || _position >= _rows.Count || columnIndex < 0 || columnIndex >= _columns.Length)
			{
				throw new IndexOutOfRangeException($"Index {columnIndex} requested, with a size of {_rows.Count}");
			}
			return _rows[_position][columnIndex]?.ToString();
		}

		public void Close() => _closed = true;
	}
}
