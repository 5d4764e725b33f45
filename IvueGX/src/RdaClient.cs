/*
 * Reads an XML set of data-lookup definitions, selects one by application id and runs it either as
 * a local OLE DB stored procedure or through the cloud indexing service, returning output values
 * keyed by upper-cased field name. The calls run in order: Initialize or LoadXml stores the
 * configuration node, then Prepare builds the input list, the output mapping and, for client runs,
 * the command, then SetInputValue fills the inputs and Execute runs the lookup. The prepared state
 * persists across executions, and Reset only blanks the input values.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Garrador.Cloud.Client;
using System.Xml;
using Garrador.Cloud.WsIndex;

namespace IvueGX
{
  /// <summary>
  /// One input of the prepared entry: the field it reads from, the procedure parameter it feeds,
  /// and its value, which stays empty until SetInputValue sets it.
  /// </summary>
  public class RDAInputData
  {
    public string fieldName;
    public string fieldValue = String.Empty;
    public string paramName;
  }

  public class RDARemoteExecObject
  {
    public Dictionary<String, String> paramList = new Dictionary<String, String>();
  }

  public class RDAClient
  {
    private int _appId = 0;
    /// <summary>
    /// Seconds, as OleDbCommand.CommandTimeout expects.
    /// </summary>
    private int _cmdTimeout = 10;
    private string _cmdProcName = String.Empty;
    private bool _enabled = false;
    private List<RDAInputData> _inputList = new List<RDAInputData>();
    private Dictionary<String, String> _outputDict = new Dictionary<string, string>();
    /// <summary>
    /// 0 runs locally through _cmd. Any other runat text gives 1, which sends Execute to the
    /// service.
    /// </summary>
    private int _runat;
    private XmlNode _xdoc;
    private OleDbCommand _cmd;
    private OleDbConnection _con;

    public RDAClient()
    {
    }


    public bool Enabled
    {
      get
      {
        return _enabled;
      }
    }

    /// <summary>
    /// Enabled becomes true only here. A null result or any exception returns false and leaves it
    /// false.
    /// </summary>
    public bool Initialize()
    {
      try
      {
        XmlNode xnode = CloudClient.IndexingService.GetIndexingRDAData();
        if (null == xnode)
        {
          return false;
        }
        else
        {
          LoadXml(xnode);
          return _enabled = true;
        }
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Loads RDA configuration definition
    /// </summary>
    public void LoadXml(string xml)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      // Prepare searches for RDA children of this node, so a document without an RDAConfigs root
      // leaves _xdoc null and Prepare then throws.
      _xdoc = doc.SelectSingleNode("RDAConfigs");
    }

    /// <summary>
    /// The node is stored as given, so it must be the element whose children are the RDA entries.
    /// </summary>
    public void LoadXml(XmlNode xnode)
    {
      _xdoc = xnode;
    }

    public bool Prepare(int appId)
    {
      return Prepare(appId, 0);
    }

    public bool Prepare(int appId, int scope)
    {
      _inputList.Clear();
      _outputDict.Clear();

      // For server-run entries the command and connection are not rebuilt, and ExecuteAtServer
      // does not use them.
      if (_cmd != null) _cmd.Dispose();
      if (_con != null) _con.Dispose();

      _appId = appId;

      XmlNode xnode = null;
      if (scope == 0)
        xnode = _xdoc.SelectSingleNode(string.Format("RDA[@appId=\"{0}\"]", appId));
      else
        xnode = _xdoc.SelectSingleNode(string.Format("RDA[@appId=\"{0}\" and @scope=\"1\"]", appId));

      if (null == xnode)
        return false;

      // A missing runat attribute makes Attributes["runat"] null, and reading Value then throws.
      if (String.Equals(xnode.Attributes["runat"].Value, "client", StringComparison.OrdinalIgnoreCase))
        _runat = 0;
      else
        _runat = 1;

      XmlNodeList inputList = xnode.SelectNodes("SqlLink/CommandProcedure/Parameters/*");
      foreach (XmlNode xnaInput in inputList)
      {
        RDAInputData input = new RDAInputData();
        input.fieldName = xnaInput.Attributes["inputField"].Value;
        input.paramName = xnaInput.Attributes["paramName"].Value;
        _inputList.Add(input);
      }

      XmlNodeList outputList = xnode.SelectNodes("SqlLink/CommandProcedure/ResultMappings/*");
      foreach (XmlNode xnaOutput in outputList)
      {
        // Dictionary.Add throws on a duplicate result column name.
        _outputDict.Add(xnaOutput.Attributes["name"].Value, xnaOutput.Attributes["outputField"].Value);
      }

      // Server runs need only the inputs, because the service executes the procedure.
      if (_runat == 1)
      {
        return true;
      }

      XmlNode node = xnode.SelectSingleNode("SqlLink");
      _con = new OleDbConnection();
      _con.ConnectionString = node.Attributes["connectionString"].Value;
      _cmd = new OleDbCommand();
      _cmd.Connection = _con;
      _cmd.CommandTimeout = _cmdTimeout;
      _cmd.CommandType = System.Data.CommandType.StoredProcedure;

      node = xnode.SelectSingleNode("SqlLink/CommandProcedure");
      _cmd.CommandText = node.Attributes["name"].Value;

      inputList = xnode.SelectNodes("SqlLink/CommandProcedure/Parameters/*");
      foreach (XmlNode xnaInput in inputList)
      {
        OleDbParameter param = new OleDbParameter();
        param.ParameterName = xnaInput.Attributes["paramName"].Value;
        param.DbType = ConvertType(xnaInput.Attributes["paramType"].Value);

        _cmd.Parameters.Add(param);
      }

      return true;
    }

    /// <summary>
    /// Matching ignores case through ToLower. Unlisted names fall through to String, so "bit"
    /// becomes DbType.String.
    /// </summary>
    private System.Data.DbType ConvertType(string type)
    {
      switch (type.ToLower())
      {
        case "char":
          return System.Data.DbType.AnsiStringFixedLength;
        case "nchar":
          return System.Data.DbType.StringFixedLength;
        case "varchar":
          return System.Data.DbType.AnsiString;
        case "nvarchar":
          return System.Data.DbType.String;
        case "byte":
        case "tinyint":
          return System.Data.DbType.Byte;
        case "int16":
        case "short":
        case "smallint":
          return System.Data.DbType.Int16;
        case "int32":
        case "int":
        case "integer":
          return System.Data.DbType.Int32;
        case "date":
        case "datetime":
          return System.Data.DbType.DateTime;
        case "decimal":
          return System.Data.DbType.Decimal;
      }
      return System.Data.DbType.String;
    }

    /// <summary>
    /// Sets the input parameter of the RDA procedure
    /// </summary>
    /// <param name="fieldName">input name</param>
    /// <param name="fieldValue">input value</param>
    public void SetInputValue(string fieldName, string fieldValue)
    {
      // Matching is exact and case-sensitive. Every input bound to the field gets the value, and
      // an unknown field name changes nothing.
      foreach (RDAInputData input in _inputList)
      {
        if (input.fieldName == fieldName)
          input.fieldValue = fieldValue;
      }
    }

    public void Reset()
    {
      foreach (RDAInputData input in _inputList)
        input.fieldValue = String.Empty;
    }

    /// <summary>
    /// _runat defaults to 0, so calling this before a successful Prepare takes the client path with
    /// a null _cmd.
    /// </summary>
    public Dictionary<String, String> Execute()
    {
      if (_runat == 0)
        return ExecuteAtClient();
      else
        return ExecuteAtServer();
    }

    private Dictionary<String, String> ExecuteAtClient()
    {
      // Parameters are looked up by name, so each paramName must match a parameter Prepare added.
      foreach (RDAInputData input in _inputList)
        _cmd.Parameters[input.paramName].Value = input.fieldValue;

      Dictionary<String, String> outputValues = new Dictionary<String, String>();
      OleDbDataReader reader = null;
      try
      {
        _con.Open();
        reader = _cmd.ExecuteReader();
        // Only the first row of the result is read, and later rows are ignored.
        if (reader.HasRows)
        {
          if (reader.Read())
          {
            // A column without a ResultMappings entry fills no field.
            for (int ii = 0; ii < reader.FieldCount; ++ii)
              if (_outputDict.ContainsKey(reader.GetName(ii)))
                outputValues.Add(_outputDict[reader.GetName(ii)].ToUpper(), reader.GetValue(ii).ToString());
          }
        }
      }
      finally
      {
        // The reader and connection close even when Open or ExecuteReader throws, and the
        // exception still reaches the caller.
        if (reader != null) reader.Close();

        _con.Close();
      }

      return outputValues;
    }

    public Dictionary<String, String> ExecuteAtServer()
    {
      List<RDANameValuePair> cNameValuePairs = new List<RDANameValuePair>();
      RDANameValuePair cNameValuePair;
      foreach (RDAInputData input in _inputList)
      {
        cNameValuePair = new RDANameValuePair();
        cNameValuePair.name = input.fieldName;
        cNameValuePair.value = input.fieldValue;
        cNameValuePairs.Add(cNameValuePair);
      }

      RunRemoteRDAResult cRes = null;
      Dictionary<String, String> converted_values;
      try
      {
        // Inputs go to the service by field name rather than by parameter name, and the entry is
        // identified only by _appId.
        cRes = CloudClient.IndexingService.RunRemoteRDA(_appId, cNameValuePairs.ToArray());

        converted_values = new Dictionary<String, String>();

        if (cRes.nvCollection != null && cRes.nvCollection.Length > 0)
        {

          foreach (RDANameValuePair value in cRes.nvCollection)
          {
            // Two returned names that differ only in case make Add throw, which the catch below
            // turns into a null result.
            converted_values.Add(value.name.ToUpper(), value.value);
          }
        }

        return converted_values;
      }
      catch
      {
      }
      // A failure returns null, while a successful call with no pairs returns an empty dictionary,
      // so callers can tell the two apart.
      return null;
    }

  }
}
