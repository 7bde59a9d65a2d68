/*
 * Runs every database operation for the calculator, measure-converter and formula screens through
 * one shared SQL Server CE connection and one reused command. It evaluates expressions by
 * selecting them from calc_table, loads topics, measure details and formulas into WinForms
 * controls, and writes settings and formula values back. Each query method sets the command text,
 * opens the connection, reads, and closes the connection in finally, so calls on one instance must
 * not overlap. SqlCeException failures are not rethrown; they are recorded in bError,
 * sExceptionText and nExceptionNr, which only catch blocks write, so they keep the last failure
 * until another one replaces it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using CalcMeasures;
using CalcFormula;

namespace Calc
{
	/// <summary>
	/// Summary description for DBCal.
	/// </summary>
	public class DBCal
	{
		/// <summary>
		/// Message that Calculate shows for native error 25935; ChangeLanguage replaces it, and the
		/// warning caption below, with localized text.
		/// </summary>
		private string deleneNaNula = "Devision by Zero is not Allowed.";
		private string warning = "Warning";

		/// <summary>
		/// Shared by every query method and opened and closed within each call; lbFunctionsPopulate
		/// and tbFunctionPopulate replace it with a connection to formula.sdf, so later queries on
		/// this instance go to that database.
		/// </summary>
		private SqlCeConnection dbceconn = null;
		/// <summary>
		/// One command reused by all methods: each overwrites CommandText, and methods that add
		/// parameters clear them in finally so a leftover parameter does not reach the next query.
		/// </summary>
		private SqlCeCommand dbcecommand = null;
		/// <summary>
		/// Calculate and GetCountDistinctFromTable declare locals with the same name that hide this
		/// field.
		/// </summary>
		private SqlCeDataReader dbcedatareader = null;

		private string m_sConnString = string.Empty;

        /// <summary>
        /// Error details for callers to read after a call; a successful call leaves them unchanged.
        /// </summary>
        public int nExceptionNr=0;
		public string sExceptionText=string.Empty;
		public bool bError = false;

		/// <summary>
		/// Leaves the connection and command null, so the query methods that use the shared command
		/// fail until the string constructor or Init has run.
		/// </summary>
		public DBCal()
		{
		}
		public DBCal(string sConnString)
		{
			m_sConnString = sConnString;
			Init();
		}

		/// <summary>
		/// Creates the objects without opening them; each method opens the connection itself.
		/// </summary>
		private void Init()
		{
			dbceconn = new SqlCeConnection(m_sConnString);
			dbcecommand = new SqlCeCommand();
		}
		/// <summary>
		/// This method calculates ZENNODORCalc expresses using sql server ce
		/// handles: returns empty string when null was returned (not error)
		/// </summary>
		/// <param name="sExpression">ZENNODORCalc expression which needs to be calculated</param>
		/// <returns>String with calculated value</returns>
		public string Calculate(string sExpression)
		{
			// The expression becomes the select list, so only the first row of calc_table is read;
			// an empty calc_table returns an empty string.
			dbcecommand.CommandText = "SELECT " + sExpression + " FROM calc_table";
			dbcecommand.Connection = dbceconn;
			SqlCeDataReader dbcedatareader = null;
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();
				if (dbcedatareader.Read())
				{
					if (!Convert.IsDBNull(dbcedatareader.GetValue(0)))
					{
						// A comma decimal separator becomes a dot, for example "3,5" becomes
						// "3.5".
						return dbcedatareader.GetValue(0).ToString().Replace(",", ".");
					}
					else return string.Empty;
				}
				else return string.Empty;
			}
			catch(SqlCeException exc)
			{
				// Clears the previous failure before recording this one.
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;

				// sql server ce gives exception when calculated value is too big
				// or when it's a devision by zero - but it is not an error - it is
				// natural expiriance in spreadsheets
				if(errorMessage(exc.NativeError) != string.Empty) MessageBox.Show(errorMessage(exc.NativeError)); 
               
				// when error - returns empty string otherwise reports with the mes.box
				if(exc.NativeError == 25935) MessageBox.Show(deleneNaNula,warning,MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				// Every SqlCeException returns an empty string: 25901 shows the too-big message,
				// 25935 shows the localized division message, and other numbers only set the error
				// fields.
				return string.Empty;
			}
			finally
			{
				// Runs after the return value has been taken, so the returned string is not
				// affected.
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}
		/// <summary>
		/// Called to get a predefined error message from the sql server ce exc
		/// </summary>
		/// <param name="natError">native error number</param>
		private string errorMessage(int natError)
		{
			// Only 25901 has text here; any other number returns empty, and Calculate then shows
			// no box for it.
			if		(natError == 25901) return "The calculated result is too big.";
			else return string.Empty;
		}
		
		
		/*********************************************************************
		 *                        used in CalcMeasures
		 *********************************************************************/
		/// <summary>
		/// This method it initializes the exception parameters
		/// </summary>
		private void InitExceptionParams()
		{
			bError = false;
			sExceptionText = string.Empty;
			nExceptionNr = 0;
		}

		/// <summary>
		/// This methods is used to get the count of all available records in the db table passed as a param
		/// </summary>
		public int GetCountFromTable(string table, string where)
		{
			dbcecommand.Connection = dbceconn;

			// A null where throws NullReferenceException here, before the try block, so it is not
			// recorded in the error fields.
			if(where.Length == 0)
				dbcecommand.CommandText = "SELECT COUNT(*) FROM " + table;
			else
				dbcecommand.CommandText = "SELECT COUNT(*) FROM " + table + " WHERE " + where;

			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();
				if(dbcedatareader.Read())
					return dbcedatareader.GetInt32(0);
				else return 0;

			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
				return 0;

			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}
		/// <summary>
		/// This methods is used to get the count of all available records in the db table passed as a param
		/// </summary>
		public int GetCountDistinctFromTable(string table, string where, string field)
		{
			dbcecommand.Connection = dbceconn;
			SqlCeDataReader dbcedatareader = null;
			// Counts distinct values by copying them into distinctValueTmp_Tbl and counting that
			// table; the finally block empties it again so the next call starts with no rows.
			dbcecommand.CommandText = "INSERT INTO distinctValueTmp_Tbl SELECT DISTINCT " + field + " FROM " + table;
            

			try
			{
				dbceconn.Open();
				dbcecommand.ExecuteNonQuery();

				// COUNT of a column skips NULL: the values a, a, b, NULL give three distinct rows
				// but a count of 2.
				dbcecommand.CommandText = "SELECT count(valDistinct) FROM distinctValueTmp_Tbl";
				dbcedatareader = dbcecommand.ExecuteReader();
				if(dbcedatareader.Read())
					return dbcedatareader.GetInt32(0);
				else return 0;
			}
			catch(SqlCeException exc)

			{
				// Empties the temporary table if the connection is still open; the finally block
				// runs the same delete again before closing.
				dbcecommand.CommandText = "DELETE FROM distinctValueTmp_Tbl";
				if(dbceconn.State == ConnectionState.Open) dbcecommand.ExecuteNonQuery();

				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
				return 0;
			}
			catch(Exception exc)
			{
				dbcecommand.CommandText = "DELETE FROM distinctValueTmp_Tbl";
				if(dbceconn.State == ConnectionState.Open) dbcecommand.ExecuteNonQuery();
				// Errors that are not SqlCeException show a message box and leave the error fields
				// untouched.
				MessageBox.Show(exc.Message);
				return 0;
			}
			finally
			{
				// The count has already been read, so deleting the rows here does not change the
				// returned value.
				if(dbceconn.State == ConnectionState.Open)
				{
					dbcecommand.CommandText = "DELETE FROM distinctValueTmp_Tbl";
					dbcecommand.ExecuteNonQuery();
					dbceconn.Close();
				}
			}
		}
		/// <summary>
		/// This method initializes the CalcMeasures buttons
		/// </summary>
		public void InitTopicButtons(TopicButton[] arrTopics)
		{
			// i is both the array slot and the horizontal position, so arrTopics needs at least
			// one slot per topic row; an IndexOutOfRangeException is not caught here.
			int i = 0;
			dbcecommand.Connection = dbceconn;
			dbcecommand.CommandText = "SELECT itopic_id, ctopic_name, cimg_up FROM measures_topics";
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				while(dbcedatareader.Read())
				{
					// first create the topic button and then fill it with data
					arrTopics[i] = new TopicButton();
					// Ordinals follow the select list: 0 is itopic_id, 1 is ctopic_name, 2 is
					// cimg_up.
					arrTopics[i].ImagePath = dbcedatareader.GetString(2);
					arrTopics[i].Text = dbcedatareader.GetString(1);
					arrTopics[i].iNum = dbcedatareader.GetInt32(0);
					arrTopics[i].Size = new System.Drawing.Size(30,30);
					// Buttons are 30 pixels wide on a 40-pixel step, for example i = 2 puts the
					// third button at x = 90.
					arrTopics[i].Location = new System.Drawing.Point(10 + i*40, 10);
					i++;
				}
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}
		/// <summary>
		/// This methods is used to initialize the details for a specified topic
		/// </summary>
		/// <param name="itopic">topic id </param>
        public void InitDetails(CalcMeasures.Detail[] arrDetails, int itopic)
        {
			int i = 0;
			dbcecommand.Connection = dbceconn;
			// Only details with iview = 1 are loaded, and they arrive in whatever order the table
			// returns.
			dbcecommand.CommandText = " SELECT  inr, cmeasure_code, cmeasure_name  FROM measures_details  WHERE itopic = " + itopic.ToString() + " AND iview = 1";
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				while(dbcedatareader.Read())
				{
					// first create the calcmeasures class and then fill it with data
                    arrDetails[i] = new CalcMeasures.Detail(dbcedatareader.GetString(1));
					arrDetails[i].iNr = dbcedatareader.GetInt32(0);
					arrDetails[i].sName = dbcedatareader.GetString(2);
					
					arrDetails[i].Size = new System.Drawing.Size(156,24);
					// Rows are 24 high on a 26-pixel step: i = 0 sits at y = 30, i = 1 at y = 56.
					arrDetails[i].Location = new System.Drawing.Point(4, 30+i*26);
					i++;
				}
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;

			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}
		public void InitFormulaDetails(CalcMeasures.Detail[] arrDetails, int iid)
		{
			int i = 0;
			dbcecommand.Connection = dbceconn;
			// Every row matches the same id, so each detail gets iNr = iid; the label shows "ccode
			// - cdescription" while sName keeps only ccode.
			dbcecommand.CommandText = " SELECT  id, ccode, cdescription  FROM formula_values  WHERE id = " + iid.ToString();
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				while(dbcedatareader.Read())
				{
					// first create the calcmeasures class and then fill it with data
					arrDetails[i] = new CalcFormula.DetailFormula(dbcedatareader.GetString(1) + " - " + dbcedatareader.GetString(2));
					arrDetails[i].iNr = dbcedatareader.GetInt32(0);
					arrDetails[i].sName = dbcedatareader.GetString(1);
					arrDetails[i].Size = new System.Drawing.Size(240,24);
					// Rows are 24 high on a 23-pixel step, so neighbouring rows overlap by one
					// pixel.
					arrDetails[i].Location = new System.Drawing.Point(2, 34+i*23);
					i++;
				}
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}

        
		
		/// <summary>
		/// This methods is used to convert a value (passed as a param) to different measures
		/// </summary>
        public void ConvertValue(CalcMeasures.Detail[] arrDetails, string sCode, decimal dcBaseValue, int nDecimals)
        {
			int i = 0;

			dbcecommand.Connection = dbceconn;
			// The filter on iview comes from the joined details table, so target measures without
			// a matching visible detail drop out; rows are ordered by inr.
			dbcecommand.CommandText = "SELECT inr, cmeasure_from, cmeasure_to, ffactor FROM measures_conv a left join measures_details b on b.cmeasure_code = a.cmeasure_to WHERE (cmeasure_from = @code) AND iview = 1 ORDER BY inr";
			dbcecommand.Parameters.Clear();
			// A null code is sent as DBNull, and comparing with NULL matches no row, so nothing is
			// written.
			dbcecommand.Parameters.Add(new SqlCeParameter("@code", (object)sCode ?? DBNull.Value));
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				while(dbcedatareader.Read())
				{
                    // The i-th row by inr goes into arrDetails[i], so the array must already hold
                    // non-null details in that order. decimal.Round rounds midpoints to even: 2.5
                    // × 0.3937 = 0.98425 gives 0.98 at 2 decimals.
                    arrDetails[i].sTxtValue = decimal.Round(dcBaseValue * dbcedatareader.GetDecimal(3), nDecimals).ToString(Globals.NFI);
					i++;
				}
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;

			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
				dbcecommand.Parameters.Clear();
			}
		}
		/// <summary>
		/// This methods is used to initialize the combobox for changing the main topic
		/// </summary>
		public void FillTopicsComboBox(ComboBox cb)
		{
			DataSet dataSet = new DataSet();
			// Fill opens and closes the closed connection itself; exceptions here are not caught.
			// The combo box shows ctopic_name, and SelectedValue returns itopic_id.
			SqlCeDataAdapter cedataadapter = new SqlCeDataAdapter("SELECT itopic_id, ctopic_name FROM measures_topics",dbceconn);
			cedataadapter.Fill(dataSet,"Topics");
			DataView dataView = new DataView(dataSet.Tables["Topics"]);
			cb.DataSource = dataView;
			cb.DisplayMember = "ctopic_name";
			cb.ValueMember = "itopic_id";
		}
		/// <summary>
		/// Same binding with a caller-supplied query; on SqlCeException it shows the message,
		/// leaves the combo box unchanged and does not set the error fields.
		/// </summary>
		public void FillTopicsComboBox(ComboBox cb, string sSelectStmt, string sDisplayMember, string sValueMember)
		{
			DataSet dataSet = new DataSet();
			SqlCeDataAdapter cedataadapter = new SqlCeDataAdapter(sSelectStmt, dbceconn);
			try
			{
				cedataadapter.Fill(dataSet,"Topics");
			}
			catch(SqlCeException exc)
			{
				MessageBox.Show(exc.Message);
				return;
			}
			DataView dataView = new DataView(dataSet.Tables["Topics"]);
			cb.DataSource = dataView;
			cb.DisplayMember = sDisplayMember;
			cb.ValueMember = sValueMember;
		}
		/// <summary>
		/// This methods is used to get the data from measures_sys table needed when the application starts
		/// </summary>
		public void GetAutoRunParameters(out int iComboBoxIndex, out int iScale)
		{
			dbcecommand.Connection = dbceconn;
			dbcecommand.CommandText = " SELECT  itopic, iscale  FROM measures_sys ";
			// Both outputs stay 0 when measures_sys has no rows or the query fails.
			iComboBoxIndex = 0;
			iScale = 0;
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				// If there are several rows, the last one read wins.
				while(dbcedatareader.Read())
				{
					iComboBoxIndex = dbcedatareader.GetInt32(0);
					iScale = dbcedatareader.GetInt32(1);
				}
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}

		}
		/// <summary>
		/// Used to execute a sql stmt on a table in sqlserverce
		/// </summary>
		public bool ExecuteSQLCEQuery(string sQuery)
		{
			dbcecommand.Connection = dbceconn;
			try
			{
				dbceconn.Open();
				// Returns true on success and false on SqlCeException; other exceptions propagate.
				dbcecommand.CommandText = sQuery;
				dbcecommand.ExecuteNonQuery();
				return true;
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
				return false;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}
		/// <summary>
		/// This method is used to save the last state of the measures rel. to topics and sig. dig.
		/// </summary>
		public void SaveCalcMeasuresStateOnExit(int iTopicNr, int iSpnbtnScale)
		{
			// With no WHERE clause, every row of measures_sys is updated. The boolean result is
			// dropped, so a failure appears only in the error fields.
			string sQuery = "UPDATE measures_sys SET iscale = " + iSpnbtnScale.ToString() + ", itopic = " + iTopicNr.ToString();
			this.ExecuteSQLCEQuery(sQuery);
		}
		/*********************************************************************
		 *                         used in CalcFormula
		 *********************************************************************/
		public void GetFormulaString(int id, out string sShowText, out string sRealFormulaText)
		{
			sShowText = string.Empty;
			sRealFormulaText = string.Empty;

			dbcecommand.Connection = dbceconn;
			dbcecommand.CommandText = "SELECT  cformula_text, cformula_text_real  FROM formula WHERE id = " + id.ToString();
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				// With several matches the last row wins; both outputs stay empty when no row
				// matches or the query fails.
				while(dbcedatareader.Read())
				{
					sShowText = dbcedatareader.GetString(0);
					sRealFormulaText = dbcedatareader.GetString(1);
					

				}
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
                sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;

				sShowText = string.Empty;
				sRealFormulaText = string.Empty;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}

		public int GetNextInt(string sFieldName, string sTableName)
		{
			dbcecommand.Connection = dbceconn;
			// For example, a maximum of 7 returns 8. An empty table yields NULL and returns 1, and
			// a failure returns 0, so 0 marks an error.
			dbcecommand.CommandText = "SELECT  MAX(" + sFieldName + ")+1  FROM " + sTableName;
			// only one row gets back - id = max id + 1
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();
				if(dbcedatareader.Read() && !Convert.IsDBNull(dbcedatareader.GetValue(0)))
					return Int32.Parse(dbcedatareader.GetValue(0).ToString());
				else return 1;
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
				return 0;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}

		}
		/// <summary>
		/// Save to tmp table and then from tmp to formula_values table
		/// </summary>
		/// <param name="iid"></param>
		/// <param name="sarrVarPos"></param>
		/// <returns></returns>
		public int SaveFormulaValuesToDB(int iid, Array sarrVarPos, bool update)
		{
			// Stages the values, then counts their distinct non-null entries. More than 5 returns
			// that count, for example 6, and writes nothing. Otherwise it inserts into
			// formula_values only when update is false and returns 0. A failed count also returns
			// 0 and so continues to the insert.
			SaveFormulaValuesToDB_tmp(sarrVarPos);
			int iNum = GetCountDistinctFromTable("tmp_formula_val",string.Empty,"cvalue"); // as not to give back more than 5 results
			if(iNum > 5) return iNum;
			else
			{
				//insert only if the formula was just created
				if(!update)
					ExecuteSQLCEQuery("INSERT INTO formula_values(ccode,id,cdescription) SELECT DISTINCT cvalue," + iid.ToString() + ",' value' as val2 FROM tmp_formula_val ");
				// The limit of 5 matches the five slots that GetFormulaValuesForId returns.
				return 0;
			}
		}

		public bool SaveFormulaValuesToDB_tmp(Array sarrVarPos)
		{
			string sSql = string.Empty;
			dbcecommand.Connection = dbceconn;
			//delete all previus data
			ExecuteSQLCEQuery("DELETE FROM tmp_formula_val");

			// The delete above opens and closes the connection itself, so it must finish before
			// Open here; its failure is only recorded.
			try
			{
                dbceconn.Open();
				// Null entries are skipped, and duplicates are inserted as they are;
				// SaveFormulaValuesToDB removes them later with DISTINCT.
				for(int i = 0; i< sarrVarPos.Length;i++)
					if(sarrVarPos.GetValue(i) != null)
					{
						sSql = "INSERT INTO tmp_formula_val (cvalue) VALUES(@value)";
						dbcecommand.CommandText = sSql;
						// Cleared before each insert so @value is added only once on the shared
						// command.
						dbcecommand.Parameters.Clear();
						dbcecommand.Parameters.Add(new SqlCeParameter("@value", sarrVarPos.GetValue(i).ToString()));
						dbcecommand.ExecuteNonQuery();
					}
				// Returns true even when no entry was inserted.
				return true;
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
                sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
				return false;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
				dbcecommand.Parameters.Clear();
			}
		}

        
		public void GetDataForFormulaEdit(int iid, out string sCATEGORY, out string sDESC, out string sFORMULA)
		{
			sCATEGORY = string.Empty;
			sDESC     = string.Empty;
			sFORMULA  = string.Empty;

			dbcecommand.Connection = dbceconn;
			dbcecommand.CommandText = "SELECT  ctopic, cname, cformula_text_real  FROM formula WHERE id = " + iid.ToString();
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				// If several rows share the id, the last one fills all three outputs.
				while(dbcedatareader.Read())
				{
					
					
					sCATEGORY = dbcedatareader.GetString(0);	
					sDESC = dbcedatareader.GetString(1);
					sFORMULA = dbcedatareader.GetString(2);
				}
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}

		public Array GetFormulaValuesForId(int iid)
		{
			int i = 0;
			// Five fixed slots; unfilled slots stay null. A sixth row makes SetValue throw
			// IndexOutOfRangeException, which is not caught.
			Array sarrGetValues = Array.CreateInstance(typeof(string), 5);

			dbcecommand.Connection = dbceconn;
			dbcecommand.CommandText = "SELECT  ccode  FROM formula_values WHERE id = " + iid.ToString();
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();

				while(dbcedatareader.Read())
				{
					sarrGetValues.SetValue(dbcedatareader.GetString(0),i);
					i++;
				}
				return sarrGetValues;
			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
				// null signals a database error to the caller.
				return null;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}

		public bool formulaExists(string StrCname)
		{
			dbcecommand.Connection = dbceconn;
			dbcecommand.CommandText = "SELECT  id  FROM formula WHERE cname = @cname";
			dbcecommand.Parameters.Clear();
			dbcecommand.Parameters.Add(new SqlCeParameter("@cname", (object)StrCname ?? DBNull.Value));
			try
			{
				dbceconn.Open();
				dbcedatareader = dbcecommand.ExecuteReader();
				int count = 0;
				while(dbcedatareader.Read())
				{
					count++;
				}
				// Also returns false after an error, when the message box has already been shown,
				// so false alone does not mean the name is free.
				return count != 0;

			}
			catch(SqlCeException exc)
			{
				InitExceptionParams();

				bError = true;
				sExceptionText = exc.Message;
				nExceptionNr = exc.NativeError;
				MessageBox.Show(exc.Message);
				return false;
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
				dbcecommand.Parameters.Clear();
			}
		}

		public void lbFunctionsPopulate(ListBox lbFunctions)
		{
			// Builds the path to formula.sdf in the executing assembly's folder and stores the new
			// connection in the shared field; the command and reader are locals.
			string filePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			dbceconn = new SqlCeConnection("Data Source=" + filePath + @"\formula.sdf");
			SqlCeCommand dbcecommand = new SqlCeCommand("SELECT funcToShow FROM functionsTbl", dbceconn);

			try 
			{
				lbFunctions.Items.Clear();
				dbceconn.Open();
				SqlCeDataReader dbcedatareader = dbcecommand.ExecuteReader();
				while(dbcedatareader.Read())
					if(!dbcedatareader.IsDBNull(0))
						lbFunctions.Items.Add(dbcedatareader.GetString(0).Replace("#",""));
										
			}
			catch(SqlCeException exc)
			{
				MessageBox.Show(exc.Message);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}

        public void tbFunctionPopulate(TextBox tbFunction, ListBox lbFunctions)
        {
			// SelectedIndex -1 matches no row, so nothing is appended.
			int i = lbFunctions.SelectedIndex;
			int j = 0;

			string filePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			dbceconn = new SqlCeConnection("Data Source=" + filePath + @"\formula.sdf");
			SqlCeCommand dbcecommand = new SqlCeCommand("SELECT funcToWrite FROM functionsTbl", dbceconn);

			try 
			{
				dbceconn.Open();
				SqlCeDataReader dbcedatareader = dbcecommand.ExecuteReader();
				while(dbcedatareader.Read())				
				{
					// Counting only non-null rows lines j up with the list box index only when the
					// same rows are null in funcToShow and funcToWrite and the rows come back in
					// the same order.
					if(!dbcedatareader.IsDBNull(0))
					{
						if(j == i)
						{
							// Appends to the existing text rather than replacing it.
							tbFunction.Text += dbcedatareader.GetString(0);
							break;
						}
						j++;
					}
				}			
			}
			catch(SqlCeException exc)
			{
				MessageBox.Show(exc.Message);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				if(dbceconn.State == ConnectionState.Open) dbceconn.Close();
			}
		}

		public void ChangeLanguage()
		{
			string AppPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			// Moves up one folder from the assembly's folder before adding Languages.
			AppPath = System.IO.Path.GetDirectoryName(AppPath);
			string LangFolder = AppPath + @"\Languages\";

			string sPrefix = "F-7-";

			// Keys carry the "F-7-" prefix; the results replace the division-by-zero text and the
			// caption that Calculate uses.
			deleneNaNula = Languages.GetFromStringTable(LangFolder, sPrefix + "deleneNaNula");
			warning = Languages.GetFromStringTable(LangFolder, sPrefix + "Warning");
			
		}

    }
}
