// Stand-in for ADOX (Microsoft ADO Ext. for DDL and Security), a COM type library that no
// registry serves and that can't run here. It creates the database file and its tables through
// the Access stand-in (System.Data.OleDb in stubs/). Only the members that Collection.cs calls.
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace ADOX
{
    public enum DataTypeEnum
    {
        adInteger = 3
    }

    public enum KeyTypeEnum
    {
        adKeyPrimary = 1
    }

    public class CatalogClass
    {
        internal string ConnectionString;
        private readonly Tables tables;

        public CatalogClass()
        {
            tables = new Tables(this);
        }

        public Tables Tables
        {
            get { return tables; }
        }

        /// <summary>
        /// Makes the empty database file that the connection string names.
        /// </summary>
        public void Create(string connectString)
        {
            ConnectionString = connectString;
            OleDbConnection connection = new OleDbConnection(connectString);
            connection.Open(true);
            connection.Close();
        }
    }

    public class Tables
    {
        private readonly CatalogClass catalog;

        internal Tables(CatalogClass catalog)
        {
            this.catalog = catalog;
        }

        /// <summary>
        /// Creates the table in the catalog's database.
        /// </summary>
        public void Append(object item)
        {
            Table table = (Table)item;
            StringBuilder columns = new StringBuilder();
            foreach (Column column in table.Columns.Items)
            {
                if (columns.Length > 0)
                    columns.Append(",");
                columns.Append("[" + column.Name + "] integer");
                if (table.Keys.Primary.Contains(column.Name))
                    columns.Append(" primary key");
                if (true.Equals(column.Properties["AutoIncrement"].Value))
                    columns.Append(" autoincrement");
            }
            OleDbConnection connection = new OleDbConnection(catalog.ConnectionString);
            connection.Open();
            try
            {
                new OleDbCommand("create table [" + table.Name + "](" + columns + ")", connection).ExecuteNonQuery();
            }
            finally
            {
                connection.Close();
            }
        }
    }

    public class Table
    {
        private readonly Columns columns = new Columns();
        private readonly Keys keys = new Keys();

        public CatalogClass ParentCatalog { get; set; }

        public string Name { get; set; }

        public Columns Columns
        {
            get { return columns; }
        }

        public Keys Keys
        {
            get { return keys; }
        }
    }

    public class TableClass : Table
    {
    }

    public class Columns
    {
        internal readonly List<Column> Items = new List<Column>();

        /// <summary>
        /// The type and defined size are ignored here, so Tables.Append makes every column an
        /// integer; ADOX creates the column with the type and size it is given.
        /// </summary>
        public void Append(object item, DataTypeEnum type, int definedSize)
        {
            Items.Add((Column)item);
        }
    }

    public class Keys
    {
        internal readonly List<string> Primary = new List<string>();

        /// <summary>
        /// Only primary keys are kept, by column name; ADOX also appends other kinds of key, which
        /// this stub drops along with the related table and column.
        /// </summary>
        public void Append(object item, KeyTypeEnum type, object column, string relatedTable, string relatedColumn)
        {
            if (type == KeyTypeEnum.adKeyPrimary)
                Primary.Add(column.ToString());
        }
    }

    public class Column
    {
        private readonly Properties properties = new Properties();

        public CatalogClass ParentCatalog { get; set; }

        public DataTypeEnum Type { get; set; }

        public string Name { get; set; }

        public Properties Properties
        {
            get { return properties; }
        }
    }

    public class ColumnClass : Column
    {
    }

    public class Properties
    {
        private readonly Dictionary<string, Property> items = new Dictionary<string, Property>(System.StringComparer.OrdinalIgnoreCase);

        public Property this[object index]
        {
            get
            {
                Property property;
                if (!items.TryGetValue(index.ToString(), out property))
                    items[index.ToString()] = property = new Property();
                return property;
            }
        }
    }

    public class Property
    {
        public object Value { get; set; }
    }
}
