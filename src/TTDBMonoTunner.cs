/*
 * Holds the table name and data row that this scene object is bound to. SetDataSource sets both
 * together, and the properties read or replace them one at a time.
 */
using UnityEngine;
using Tuner.Data;
using Tuner;

public class TTDBMonoTunner : MonoBehaviour
{
	private Row m_TDLine;
	private string m_TableName;

    public Row TDLine
    {
        get { return m_TDLine; }
        set { m_TDLine = value; }
    }
    public string TableName
    { 
        get{ return m_TableName; }
        set { m_TableName = value; }
    }



	public void SetDataSource(string tableName, Row line)
	{
		this.m_TableName = tableName;
		this.m_TDLine = line;
	}

}
