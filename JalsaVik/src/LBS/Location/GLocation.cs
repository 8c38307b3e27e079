/*
 * Models a position reading (a GPoint, a title, a timestamp, speed and altitude) and converts
 * lists of readings to and from a compact text form. ToString writes one reading as
 * comma-separated fields, GetGLocationString joins readings with '|', and GetGLocations splits
 * such a string back into objects, so all three must keep the same field order. CompareAdd merges
 * a newly received list into an existing one and skips readings whose coordinates are already
 * present.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JalsaVik.Errors.LBS;

namespace JalsaVik.LBS.Location
{
    /// <summary>
    /// 一个点或对象的位置信息
    /// </summary>
    public class GLocation
    {
        private GPoint _location;
        /// <summary>
        /// 一个点或对象的位置信息(经度和纬度)
        /// </summary>
        public GPoint Location
        {
            get { return _location; }
            set { _location=value; }
        }

        private string _title;
        /// <summary>
        /// 当前点或对象表示的含义
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title=value; }
        }

        private DateTime _timestamp;
        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime GTimeStamp
        {
            get { return _timestamp; }
            set { _timestamp=value; }
        }

        private double _speed;
        /// <summary>
        /// 速度
        /// </summary>
        public double Speed
        {
            get { return _speed; }
            set { _speed=value; }
        }

        private double _altitude;
        /// <summary>
        /// 海拔
        /// </summary>
        public double Altitude
        {
            get { return _altitude; }
            set { _altitude=value; }
        }

        /// <summary>
        /// 将电子围栏上传到服务器时格式化数据
        /// </summary> 
        public override string ToString()
        {
            // The field order is Title, Longitude, Latitude, time, Speed, Altitude, which matches
            // indexes 0 to 5 in GetGLocations, and Location must be set or this line throws. Title
            // must not contain ',' or '|', because the parser splits on those. The time format
            // ends in a literal 00, so it gives 14 digits with seconds always zero, and the parser
            // reads only the first 12.
            return Title + "," + Location.Longitude + "," +                   //经度
                Location.Latitude + "," +                       //纬度 
                GTimeStamp.ToString("yyyyMMddHHmm00") + "," +       //时间输出 只保留到分
                Speed + "," +                                   //速度 单位米/小时
                Altitude;                                       //高度 单位 米
        }

        ///<summary>
        /// 服务器获得上传的到的经纬度信息后将其转换成List<GLocation>类型
        ///</summary>
        ///<param name="result">需要格式化的字符串类型,上传格式如：Title1,Longitude1,Latitude1|Title2,Longitude2,Latitude2</param>
        public static List<GLocation> GetGLocations(string result)
        {
            // Null or empty input returns this empty list, not null.
            List<GLocation> locsList = new List<GLocation>();
            //首先判断字符串是否为空
            if (!String.IsNullOrEmpty(result))
            {
                // Any failure in any record, including the GLBSDateException raised for a bad
                // time, is caught by the outer catch and replaced with GLBSStringToLocation.
                // Callers therefore see only that exception type and get no partial list.
                try
                {
                    //按照上传时的格式'|'分割成一个个的点
                    string[] points = result.Split('|');

                    if (points != null)
                    {
                        // Each record needs at least Title, Longitude and Latitude. Shorter
                        // records, such as the empty one after a trailing '|', are skipped without
                        // error, and any fields after the sixth are ignored.
                        foreach (string p in points)
                        {
                            //按照当时的格式进行转换
                            string[] t = p.Split(',');
                            //如果Title, Longitude, Latitude都不为空
                            if (t != null && t.Length >= 3)
                            {
                                // A record with only three fields uses the time of parsing as its
                                // timestamp.
                                DateTime dt = DateTime.Now;
                                //处理日期对象
                                if (t.Length > 3)
                                {
                                    string dtstring = t[3];
                                    try
                                    {
                                        // Reads year, month, day, hour and minute from fixed
                                        // positions in the first 12 characters and sets seconds to
                                        // 0; a shorter or non-numeric value, or an impossible
                                        // date, throws here.
                                        dt = new DateTime(int.Parse(dtstring.Substring(0, 4)), //年
                                                              int.Parse(dtstring.Substring(4, 2)), //月
                                                              int.Parse(dtstring.Substring(6, 2)), //日
                                                              int.Parse(dtstring.Substring(8, 2)), //时
                                                              int.Parse(dtstring.Substring(10, 2)), //分
                                                              0);                                   //秒

                                    }
                                    catch
                                    {
                                        //日期解析异常
                                        throw new GLBSDateException(dtstring);

                                    }
                                }
                                //解析速度信息
                                double _speed = 0;
                                if (t.Length > 4)
                                {
                                    // Speed and altitude default to 0 when the field is absent,
                                    // but a field that is present and empty makes double.Parse
                                    // throw, which fails the whole string.
                                    _speed = double.Parse(t[4]);
                                }
                                //解析海拔信息
                                double _altitude = 0;
                                if (t.Length > 5)
                                {
                                    // For example, "A,120.5,30.25" gives Title "A", a GPoint built
                                    // from 120.5 and 30.25, the current time, speed 0 and altitude
                                    // 0.
                                    _altitude = double.Parse(t[5]);
                                }
                                //将经纬度生成对象保存到List列表中
                                locsList.Add(new GLocation()
                                {
                                    Location = new GPoint(double.Parse(t[1]), double.Parse(t[2])),
                                    Title = t[0],
                                    GTimeStamp = dt,
                                    Speed = _speed,
                                    Altitude = _altitude
                                });
                            }
                        }
                    }
                }

                catch
                {
                    //转换失败抛出异常
                    throw new GLBSStringToLocation(result);
                }
            }

            return locsList;
        }

        /// <summary>
        /// Calls ToString on each reading, ends each one with '|', then trims the final separator.
        /// A null or empty list gives an empty string, and a null element throws.
        /// </summary>
        public static string GetGLocationString(List<GLocation> locList)
        {
            StringBuilder sb = new StringBuilder();
            if (locList != null)
            {
                foreach (GLocation lo in locList)
                {
                    sb.Append(lo.ToString());
                    sb.Append('|');
                }
            }

            return sb.ToString().TrimEnd('|');
        }

        /// <summary>
        /// 将无轨迹数据中未记录在前置集中的位置信息添加到前置机
        /// </summary>
        /// <param name="sourceLocList">原始数据数据集</param>
        /// <param name="newLocList">新发送过来的数据集</param>
        public static void CompareAdd(List<GLocation> sourceLocList, List<GLocation> newLocList)
        {

            // If either list is null, nothing is changed.
            if (sourceLocList == null || newLocList == null)
            {
                return;
            }

            //如果数据集中存在该数据
            bool exist = false;

            //需要添加的数据集列表
            List<GLocation> needToAddList = new List<GLocation>();
            //遍历新传入的数据集
            foreach (GLocation nloc in newLocList)
            {
                //每次判断前修改变量重置为false
                exist = false;
                //遍历前置机中数据集
                foreach (GLocation sloc in sourceLocList)
                {
                    //对比前置机数据集中是否存在该对象
                    if (sloc.Location.Latitude == nloc.Location.Latitude && sloc.Location.Longitude == nloc.Location.Longitude)
                    {
                        //如果存在添加跳出
                        exist = true;
                        break;
                    }
                }

                //将数据添加到原始数据集
                if (!exist)
                {
                    // Readings are appended to sourceLocList in place, so a later reading in
                    // newLocList with the same coordinates as an earlier one is also skipped.
                    // Matching uses exact double equality on Latitude and Longitude only, so
                    // title, time, speed and altitude are not compared.
                    sourceLocList.Add(nloc);
                    needToAddList.Add(nloc);
                }
            }
        }
    }
}
