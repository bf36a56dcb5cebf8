/*
 * Static helpers shared by the rest of the program: they find the folder the running assembly
 * lives in, then use it to load and cache pictures, and to read or write the database location in
 * db\properties.xml. getStartupPath lazily fills a static field that every file-based helper
 * builds its paths from. Picture lookups go through two static caches: one keyed by short string
 * codes, one keyed by file path. Other helpers scale a point to the screen size, map enum values
 * to their StringValueAttribute text through a cache, and check GUID text with a regular
 * expression.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Text;

using System.Xml;
using System.IO;
using System.Drawing;
using AlphaMobileControls;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace Elvotra.business.util 
{
    public class Utilities {
		
        //We will return the current directory for all platforms
		private static string startupPath;

        /// <summary>
        /// Filled in one pass by loadImages the first time getImage runs; the key "listbackground"
        /// is the fallback for unknown keys.
        /// </summary>
        private static Dictionary<String, Image> images;
		
        /// <summary>
        /// Cache for createImage, keyed by the file path passed in, so each file is read from disk
        /// once.
        /// </summary>
        private static Dictionary<String, AlphaImage> alphaimages;

		//For Performance purposes
		static DateTime startTime;
		static DateTime endTime;

        /***** STRING STATIC DECLARATION ****/
        private static System.Collections.Hashtable _stringValues = new System.Collections.Hashtable();

        /// <summary>
        /// Removing the module's file name from its full path leaves the folder, trailing separator
        /// included. For example, "\Program Files\App\App.exe" minus "App.exe" gives "\Program
        /// Files\App\", so callers can append "db\properties.xml" directly.
        /// </summary>
        public static  string getStartupPath(){
			if (startupPath == null)
			{

				string str;
				string module;

                str = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
                module = Assembly.GetExecutingAssembly().GetModules()[0].Name;
                startupPath = str.Replace(module, "");
			}
			return startupPath;
		}

        /// <summary>
        /// The dictionary is created before any file is read. If a Bitmap constructor throws, the
        /// dictionary stays non-null with only the earlier entries, and getImage will not call this
        /// method again. It only runs while images is null, which keeps the Add calls from hitting
        /// keys that already exist.
        /// </summary>
        private static void loadImages()
        {

            if (images == null)
            {

                images = new Dictionary<String, Image>();
            }

            // Each picture is stored under a four-digit key that callers pass to getImage.
            Image image = new Bitmap(getStartupPath() + "/images/ListSelectedBackground.jpg");
            images.Add("listbackground", image);
            image = new Bitmap(getStartupPath() + "/images/hamburger.jpg");
            images.Add("2100", image);
            image = new Bitmap(getStartupPath() + "/images/fruits.jpg");
            images.Add("0900", image);
            image = new Bitmap(getStartupPath() + "/images/bread.jpg");
            images.Add("1800", image);
            image = new Bitmap(getStartupPath() + "/images/ham.jpg");
            images.Add("1000", image);
            image = new Bitmap(getStartupPath() + "/images/cereal.jpg");
            images.Add("0800", image);
            image = new Bitmap(getStartupPath() + "/images/meat.jpg");
            images.Add("1300", image);
            image = new Bitmap(getStartupPath() + "/images/baby.jpg");
            images.Add("0300", image);
            image = new Bitmap(getStartupPath() + "/images/egg.jpg");
            images.Add("0100", image);
            image = new Bitmap(getStartupPath() + "/images/pepper.jpg");
            images.Add("0200", image);
            image = new Bitmap(getStartupPath() + "/images/sushi.jpg");
            images.Add("3500", image);
            image = new Bitmap(getStartupPath() + "/images/cake.jpg");
            images.Add("1900", image);
            image = new Bitmap(getStartupPath() + "/images/snowpea.jpg");
            images.Add("1600", image);
            image = new Bitmap(getStartupPath() + "/images/chinese_spinach.jpg");
            images.Add("1100", image);
            image = new Bitmap(getStartupPath() + "/images/flour.jpg");
            images.Add("2000", image);
            image = new Bitmap(getStartupPath() + "/images/food.jpg");
            images.Add("2200", image);
            image = new Bitmap(getStartupPath() + "/images/fish.jpg");
            images.Add("1500", image);
            image = new Bitmap(getStartupPath() + "/images/chicken.jpg");
            images.Add("0500", image);
            image = new Bitmap(getStartupPath() + "/images/snack.jpg");
            images.Add("2500", image);
            image = new Bitmap(getStartupPath() + "/images/soups.jpg");
            images.Add("0600", image);
            image = new Bitmap(getStartupPath() + "/images/nuts.jpg");
            images.Add("1200", image);
            image = new Bitmap(getStartupPath() + "/images/drinks.jpg");
            images.Add("1400", image);

        }

        public static Image getImage(string akey)
        {

            if (images == null)
            {
                loadImages();
            }
            Image anImage; 

                // Both a key that is not there (the indexer throws KeyNotFoundException) and a
                // stored null come back as the "listbackground" picture. For example,
                // getImage("9999") returns the list background.
                try {
                    anImage = images[akey];
                    if (anImage == null)
                    {
                        anImage = images["listbackground"];
                    }

                } catch (KeyNotFoundException knfe){

                    anImage = images["listbackground"];
                }


                return anImage; 
        }
        

        /// <summary>
        /// Returns the "db" value from the properties file. On the first run the file is not there
        /// yet, so a default file is written and null is returned; only later calls see the default
        /// path. Any exception is printed to the console, and null is returned.
        /// </summary>
        public static string getDatabase()
        {


            string db = null;

            try
            {

                XmlDocument myxmldoc = new XmlDocument();
                // With no resolver, loading the file will not fetch external DTDs or entities.
                myxmldoc.XmlResolver = null;
                string propertiesfile = getStartupPath() + "db\\properties.xml";

                if (File.Exists(propertiesfile))
                {
                    myxmldoc.Load(propertiesfile);

                    db = retrieveLocation(myxmldoc);
                }
                else 
                {
                    createFile(propertiesfile);

                }

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Error writing out to file " + e.ToString());

            }
            return db;
        }

        private static void createFile(string propertiesfile)
        {           
             // The folder must exist before XmlTextWriter can create the file.
             Directory.CreateDirectory(getStartupPath() + "db");
             // The file is written as UTF-16 (Encoding.Unicode) with a root "properties" element
             // holding one "db" child, which is the shape retrieveLocation reads.
             XmlTextWriter xtw = new XmlTextWriter(propertiesfile, System.Text.Encoding.Unicode);
             xtw.Formatting = System.Xml.Formatting.Indented;

             xtw.WriteStartDocument();
             xtw.WriteStartElement("properties");

            xtw.WriteElementString("db", @"\Storage Card\healthvault.sdf");

             xtw.WriteEndElement();
             xtw.WriteEndDocument();

             xtw.Flush();
             xtw.Close();
        }

        /// <summary>
        /// Walks every "properties" element and its direct children. Non-element children have
        /// names such as "#text", so they never match "db". If several "db" children exist, the
        /// last one read wins. With no match the result is null.
        /// </summary>
        private static string retrieveLocation(XmlDocument xmlAnswer) {
            XmlNodeList nodes = xmlAnswer.GetElementsByTagName("properties");

            System.Collections.IEnumerator enumeration = nodes.GetEnumerator();
            string db = null;


            while (enumeration.MoveNext())
            {
                XmlNode node = (XmlNode)enumeration.Current;

                if (node.HasChildNodes)
                {

                    XmlNodeList questionChildren = node.ChildNodes;

                    System.Collections.IEnumerator childEnumerator = questionChildren.GetEnumerator();

                    while (childEnumerator.MoveNext())
                    {
                        XmlNode node2 = (XmlNode)childEnumerator.Current;

                        string name = node2.Name;
                        string value = node2.InnerText;

                        if (name.Equals("db"))
                        {
                            db = value;
                        }

                    }


                }

            }

 

            return db;
        }


        /// <summary>
        /// Overwrites the whole properties file with the same layout createFile uses, so
        /// getDatabase returns pathtofile on the next call. Failures are printed, not thrown.
        /// </summary>
        public static void setDatabase(string pathtofile) {




            try
            {
                Directory.CreateDirectory(getStartupPath() + "db");
                string propertiesfile = getStartupPath() + "db\\properties.xml";

                XmlTextWriter xtw = new XmlTextWriter(propertiesfile, System.Text.Encoding.Unicode);
                xtw.Formatting = System.Xml.Formatting.Indented;

                xtw.WriteStartDocument();
                xtw.WriteStartElement("properties");

                xtw.WriteElementString("db", pathtofile);

                xtw.WriteEndElement();
                xtw.WriteEndDocument();

                xtw.Flush();
                xtw.Close();

             
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Error writing out to file " + e.ToString());

            }

        }

        /// <summary>
        /// The factors are whole numbers from integer division against a 240x320 base. For example,
        /// a 480x640 screen gives factors 2 and 2, so (10, 20) becomes (20, 40). A 360x480 screen
        /// gives 1 and 1, so the point comes back unchanged.
        /// </summary>
        public static Point getScaledValues(Point aPoint)
        {

            Point aReturnPoint = new Point();

            Screen screen = Screen.PrimaryScreen;
            int screensWidth = screen.Bounds.Width;
            int screensHeight = screen.Bounds.Height;

            int currentWidth = 240;
            int currentHeight = 320;

            int scaledWidth = screensWidth / currentWidth;
            int scaledHeight = screensHeight / currentHeight;

            int x = aPoint.X;
            int y = aPoint.Y;

            aReturnPoint = new Point(x * scaledWidth, y * scaledHeight);


            return aReturnPoint;

        }

        /*****
        * These methods are all crucial to the mechanics of the enum to string behavior
        */
        #region string value code

        public static string GetStringValue(System.Enum value)
        {
            string output = null;
            System.Type type = value.GetType();

            //Check first in our cached results...
            if (_stringValues.ContainsKey(value))
                output = (_stringValues[value] as Elvotra.business.login.StringValueAttribute).Value;
            else
            {
                //Look for our 'StringValueAttribute' in the field's custom attributes
                System.Reflection.FieldInfo fi = type.GetField(value.ToString());
                // Reads the attribute declared on the enum member whose name matches
                // value.ToString().
                Elvotra.business.login.StringValueAttribute[] attrs = fi.GetCustomAttributes(typeof(Elvotra.business.login.StringValueAttribute), false) as Elvotra.business.login.StringValueAttribute[];

                // A member without the attribute returns null and is not cached, so the reflection
                // lookup repeats on each such call.
                if (attrs.Length > 0)
                {
                    _stringValues.Add(value, attrs[0]);
                    output = attrs[0].Value;
                }
            }

            return output;
        }
        #endregion

        //Here for performance reasons
        internal static AlphaImage createImage(string image)
        {
            if (alphaimages == null)
            {
                alphaimages = new Dictionary<string, AlphaImage>();
            }
            AlphaImage anImage = null;

            try
            {
                if (alphaimages.ContainsKey(image))
                {
                    anImage = alphaimages[image];
                }
                else
                {
                    anImage = AlphaImage.CreateFromFile(image);
                    alphaimages.Add(image, anImage);
                }
            }
            catch (KeyNotFoundException knfe)
            {
            }

            return anImage;
        }

        /// <summary>
        /// Accepts 8-4-4-4-12 hex groups with an optional "{" and an optional "}" checked
        /// separately. For example, "01234567-89ab-cdef-0123-456789abcdef" matches, and so does the
        /// same text inside braces. A null string makes IsMatch throw, and the catch turns that
        /// into false.
        /// </summary>
        public static bool checkGuid(string guidString) {
            bool isGuid = false;
            try 
            {

            System.Text.RegularExpressions.Regex isGuid2 =
        new System.Text.RegularExpressions.Regex(@"^(\{){0,1}[0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{12}(\}){0,1}$",
          System.Text.RegularExpressions.RegexOptions.Compiled);

            isGuid = isGuid2.IsMatch(guidString);


            }
            catch(Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            return isGuid;
        }


    }
}
