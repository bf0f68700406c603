/*
 * Keeps the business-card records in one shared DataTable that is loaded from and saved back to an
 * XML file. Open must run first: it records the file path, builds the columns and reads any
 * existing file, and Save later writes to that same path. TextMask and OwnerIdMask are only stored
 * until SelectData turns them into a RowFilter on DefaultView, whose sort order SortDescriptor
 * sets. CreateData and ReplaceData write rows from a column-name dictionary, and GetRowById looks
 * a row up by ID. Methods catch their own exceptions, store the message in the inherited error
 * field, and return false or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

namespace BizCardSecretary
{
	// 名刺データクラス
	public class BcsData : BcsDataTable
	{
		//************************************************************************
		// 定数
		//************************************************************************

		private static BcsData _instance = new BcsData();	// シングルトンインスタンス

		/// <summary>
		/// Table name set in Open; ReadXml matches rows in the file to the table by this name.
		/// </summary>
		private const string	TABLENAME		= "bcsData";
		public const string		ID				= "ID";							//!< ID
		public const string		FILENAME		= "FileName";					//!< 名刺画像ファイル名
		public const string		STATUS			= "InternalStatus";				//!< 内部管理ステータス
		public const string		CREATEDTIME		= "CreatedTime";				//!< 生成日時
		public const string		UPLOADEDTIME	= "UploadedTime";				//!< アップロード日時
		public const string		DIGITIZEDTIME	= "DigitizedTime";				//!< デジタル化日時
		public const string		NAME			= "Name";						//!< 氏名_名前
		public const string		NAME_YOMI		= "NameYomi";					//!< 氏名_よみ
		public const string		COMPANY			= "Company";					//!< 会社名_会社名
		public const string		COMPANY_YOMI	= "CompanyYomi";				//!< 会社名_よみ
		public const string		DEPARTMENT		= "Department";					//!< 会社名_支社部課
		public const string		TITLE			= "Title";						//!< 肩書き
		public const string		PHONE			= "Phone";						//!< 電話番号_固定電話
		public const string		FAX				= "Fax";						//!< 電話番号_Fax
		public const string		EMAIL			= "Email";						//!< メールアドレス
		public const string		URL				= "Url";						//!< URL
		public const string		POSTCODE		= "PostCode";					//!< 住所_〒　	
		public const string		ADDRESS			= "Address";					//!< 住所_都道府県市区町村
		public const string		ADDRESS_BUILDING= "AddressBuilding";			//!< 住所_番地以下
		public const string		MOBILE			= "Mobile";						//!< 電話番号_携帯電話
		public const string		NOTE			= "Note";						//!< その他
		public const string		OWNERID			= "OwnerId";					//!< 所有者ID
		public const string		ROTATION		= "Rotation";					//!< 画像回転
		public const string		REJECTEDREASON	= "RejectedReason";				//!< リジェクト理由
		public const string		LANGUAGE		= "language";					//!< 言語
		public const string		BINARYDATA		= "binaryData";					//!< バイナリデータ

		//************************************************************************
		// フィールド
		//************************************************************************

		private String			_textMask;
		private String			_ownerIdMask;
		/// <summary>
		/// Taken by GetRowById, CreateData and ReplaceData around row lookup and row writes.
		/// SelectData and Save do not take it. ReplaceData calls GetRowById while already holding
		/// it, which works because C# lock is re-entrant for the same thread.
		/// </summary>
		private object			_lockObj;

		//************************************************************************
		// 列挙系
		//************************************************************************

		public enum DownloadCommands : int
		{
			CreateFromJpeg		= 0
		,	TextAttribute		= 1
		,	DownloadedOneData	= 2
		}

		#region ステータス
		//! ステータス
		[Flags]
		public enum Status : uint
		{
			/// <summary>
			/// Bits 0 to 5 track the card's progress and bits 8 to 11 record each export target.
			/// ReplaceData ORs new flags in, so flags build up and are never cleared there.
			/// </summary>
			None				= 0
		,	Scanned				= 1u << 0		//!< 読み込み済み
		,	Uploading			= 1u << 1		//!< アップロード中
		,	Uploaded			= 1u << 2		//!< アップロード済
		,	Downloaded			= 1u << 3		//!< ダウンロード済
		,	Rejected			= 1u << 4		//!< 非対象
		,	Deleted				= 1u << 5		//!< 削除
		,	CsvExported			= 1u << 8		//!< CSVエクスポート済み
		,	XmlExported			= 1u << 9		//!< XMLエクスポート済み
		,	VcfExported			= 1u << 10		//!< VFCエクスポート済み
		,	GmailExported		= 1u << 11		//!< Google連絡先エクスポート済み
		}
		#endregion

		//************************************************************************
		// プロパティ
		//************************************************************************

		//! インスタンスを返す
		public static BcsData Instance
		{
			// Created once by the static initializer; the constructor is private, so this is the
			// only instance.
			get { return BcsData._instance; }
		}

		// 検索文字列
		public String TextMask
		{
			get { return _textMask; }
			set { _textMask = value; }
		}

		// 検索所有者ID
		public String OwnerIdMask
		{
			get { return _ownerIdMask; }
			set { _ownerIdMask = value; }
		}

		// ソート方法
		public String SortDescriptor
		{
			// Sorts the same DefaultView that SelectData filters, so sort and filter apply
			// together.
			get	{ return DefaultView.Sort; }
			set { DefaultView.Sort = value; }
		}
		
		//************************************************************************
		// 構築
		//************************************************************************

		private BcsData()
		{
			_textMask		= "";
			_ownerIdMask	= "";
			_lockObj		= new object();
		}

		//************************************************************************
		// 関数
		//************************************************************************

		public bool Open( String fileName )
		{
			try
			{
				// Stored before anything can fail, so Save uses this path even if reading the file
				// below throws.
				_fileName = fileName;

				TableName = TABLENAME;
			
				// The columns are added on every call, so a second Open on the shared instance
				// throws on the duplicate names and returns false.
				Columns.Add( ID,				typeof( string ) );
				Columns.Add( FILENAME,			typeof( string ) );
				Columns.Add( STATUS,			typeof( uint ) );
				Columns.Add( CREATEDTIME,		typeof( DateTime ) );
				Columns.Add( UPLOADEDTIME,		typeof( DateTime ) );
				Columns.Add( DIGITIZEDTIME,		typeof( DateTime ) );
				Columns.Add( NAME,				typeof( string ) );
				Columns.Add( NAME_YOMI,			typeof( string ) );
				Columns.Add( COMPANY,			typeof( string ) );
				Columns.Add( COMPANY_YOMI,		typeof( string ) );
				Columns.Add( DEPARTMENT,		typeof( string ) );
				Columns.Add( TITLE,				typeof( string ) );
				Columns.Add( PHONE,				typeof( string ) );
				Columns.Add( FAX,				typeof( string ) );
				Columns.Add( EMAIL,				typeof( string ) );
				Columns.Add( URL,				typeof( string ) );
				Columns.Add( POSTCODE,			typeof( string ) );
				Columns.Add( ADDRESS,			typeof( string ) );
				Columns.Add( ADDRESS_BUILDING,	typeof( string ) );
				Columns.Add( MOBILE,			typeof( string ) );
				Columns.Add( NOTE,				typeof( string ) );
				Columns.Add( OWNERID,			typeof( string ) );
				Columns.Add( ROTATION,			typeof( System.Drawing.RotateFlipType ) );
				Columns.Add( REJECTEDREASON,	typeof( int ) );
				Columns.Add( LANGUAGE,			typeof( string ) );

				if ( System.IO.File.Exists( _fileName ) )
				{
					// Runs only after every column exists, so the file's values load into typed
					// columns.
					ReadXml( _fileName );
				}

				// Marks the loaded rows as unchanged, so only edits made after Open show up as
				// changes.
				AcceptChanges();
			}
			catch ( Exception e )
			{
				_errorMessage = e.Message;
				return false;
			}

			return true;
		}

		// ファイルに保存保存
		public bool Save()
		{
			try
			{
				// Before Open has set a path, nothing is written and the call still returns true.
				if ( _fileName != "" )
				{
					WriteXml( _fileName );
				}
			}
			catch ( Exception e )
			{
				_errorMessage = e.Message;
				return false;
			}
			return true;
		}

		// 指定した条件で選別
		// 対象フィールドは fileName + 他全部
		public void SelectData()
		{
			// まずは指定したOwner関連の情報を拾ってくる。
			String	filter = "";

			try
			{
				// An empty mask adds no condition; with both masks empty the filter is "", which
				// shows every row.
				if ( _ownerIdMask != "" )
				{
					// Single quotes are doubled so a value such as O'Neil stays inside the quoted
					// literal.
					filter += String.Format( "{0}='{1}'", OWNERID, ( _ownerIdMask ?? "" ).Replace( "'", "''" ) );
				}

				// 指定した文字列が含まれる行だけビューにだす
				if ( _textMask != "" )
				{
					// The mask becomes LIKE '%mask%' and is tested against each listed text field,
					// joined by OR. The OR group is parenthesized so the owner condition applies to
					// all of it. Wildcard and bracket characters in the mask are bracketed so
					// they match themselves.
					String	likeTextMask = String.Format( "LIKE '%{0}%'", Regex.Replace( _textMask, @"[\[\]\*%]", "[$0]" ).Replace( "'", "''" ) );

					if ( filter != "" )
					{
						filter += " AND ";
					}

					filter += String.Format
					(
						"({0} {16} OR {1} {16} OR {2} {16} OR {3} {16} OR {4} {16} OR {5} {16} OR {6} {16} OR {7} {16} OR {8} {16} OR {9} {16} OR {10} {16} OR {11} {16} OR {12} {16} OR {13} {16} OR {14} {16} OR {15} {16})"
					,	FILENAME, NAME, NAME_YOMI, COMPANY, COMPANY_YOMI, DEPARTMENT, TITLE, PHONE, FAX, EMAIL, URL, POSTCODE, ADDRESS, ADDRESS_BUILDING, MOBILE, NOTE
					,	likeTextMask
					);
				}
				
				// A filter the parser rejects throws here; the catch then clears the filter so all
				// rows show, and it keeps the message.
				DefaultView.RowFilter = filter;
			}
			catch ( Exception e )
			{
				DefaultView.RowFilter = "";
				_errorMessage = e.Message;
			}
		}

		//! 指定したIDのDataRowを返す
		public DataRow GetRowById( String id )
		{
			try
			{
				lock ( _lockObj )
				{
					// A null id is searched as "" and so finds no real row. When several rows
					// share an ID, the first one found is returned.
					DataRow[] rows = Select( String.Format( "{0}='{1}'", ID, ( id ?? "" ).Replace( "'", "''" ) ) );
					if ( rows.Length > 0 )
					{
						return rows[0];
					}
					else
					{
						return null;
					}
				}
			}
			catch ( Exception e )
			{
				_errorMessage = e.Message;
			}

			return null;
		}

		//! 行を作成する
		/*!
		  \param[in]	dict		項目辞書
		  \param[in]	status		ステータスに設定する値
		  \return		新規行のID
		*/
		public String CreateData( Dictionary<String, object> dict, Status status )
		{
			string	id = "";
			try
			{
				lock ( _lockObj )
				{
					// 新規作成してIDを付与する
					DataRow row = NewRow();

					// IDが指定されていればそれを使う。
					// それ以外は新規にふる。
					if ( dict.ContainsKey( ID ) )
					{
						// A caller-supplied ID is not checked for duplicates, so two rows can end
						// up with the same ID.
						id = (String)dict[ID];
					}
					else
					{
						id = Guid.NewGuid().ToString();
					}

					row[ID]		= id;
					row[STATUS] = status;

					// 指定されたのものを追加する
					foreach ( string key in dict.Keys )
					{
						// Every key is written, including ID and STATUS, so a STATUS entry in the
						// dictionary overrides the status argument. A key that is not a column
						// throws before Rows.Add, so no row is added and null is returned.
						row[key] = dict[key];
					}
					Rows.Add( row );
				}
			}
			catch ( Exception e )
			{
				_errorMessage = e.Message;
				return null;
			}

			return id;
		}

		// 行を更新する
		/*!
		  \param[in]	dict		項目辞書
		  \param[in]	status		ステータスに追加する値
		  \return		成功したらtrue
		*/
		public bool ReplaceData( Dictionary<String, object> dict, Status status )
		{
			try
			{
				lock ( _lockObj )
				{
					// まずはIDで該当する列があるかを探す
					if ( !dict.ContainsKey( ID ) )
					{
						throw new Exception( "IDが指定されていません。" );
					}

					String id = (String)dict[ID];
					DataRow row = GetRowById( id );
					if ( row == null )
					{
						throw new Exception( "更新対象データが見つかりません。" );
					}

					// ステータス更新
					Status st = (Status)(UInt32)row[STATUS];
					// Adds to the flags already stored. Example: a stored Uploaded (4) plus
					// Downloaded (8) gives 12.
					st |= status;
					row[STATUS] = st;

					// 指定されたのものを追加する
					foreach ( string key in dict.Keys )
					{
						// ID and STATUS are skipped so the key can't change and the merged flags
						// above aren't overwritten. Keys written before an unknown key throws
						// remain changed, and the call returns false.
						if ( key != ID && key != STATUS ) row[key] = dict[key];
					}
				}
			}
			catch ( Exception e )
			{
				_errorMessage = e.Message;
				return false;
			}

			return true;
		}
		
		// 新規ファイル名を作成する
		public String CreateNewFileFullPath()
		{
			DateTime now = DateTime.Now;

			// Names the image after the current local time, yyyyMMdd_HHmmss.jpg, under the img
			// folder of the document path.
			String basePath = Path.Combine( Properties.Settings.Default.DocumentPath, "img"
											, String.Format( "{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}.jpg"
											, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second ) );
			String fileName = basePath;
			int index = 1;

			String basePathWoExt = Path.Combine( Path.GetDirectoryName( basePath ), Path.GetFileNameWithoutExtension( basePath ) );
			while ( File.Exists( fileName ) )
			{
				// Adds a counter while the name is taken. If the file for 09:05:03 exists, the
				// result ends _090503_1.jpg, then _090503_2.jpg. The file is not created here.
				fileName = String.Format( "{0}_{1}.jpg", basePathWoExt, index++ );
			}
			return fileName;
		}
	}
}
