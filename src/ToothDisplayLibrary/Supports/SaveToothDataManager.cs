/*
 * Writes a ToothRegionData graph to a file with BinaryFormatter and reads it back from a file or a
 * stream. Reading goes through ToothDataBinder, which resolves each serialized type name and
 * throws a SerializationException for any type outside its allow-list. Load turns that exception
 * into a null result. Save reports failures by rethrowing, while both Load overloads return null.
 */
using ToothDisplayLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ToothDisplayLibrary.Supports
{
    /// <summary>
    /// 保存牙齿信息管理类。
    /// </summary>
    public static class SaveToothDataManager
    {
        /// <summary>
        /// 牙齿数据反序列化类型绑定器，仅允许牙齿数据所需的类型。
        /// </summary>
        private sealed class ToothDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so an unresolvable name yields null and is reported with
                // the same exception as a refused type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("不支持的数据类型：" + typeName);
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays and List<T> pass only when their element or type arguments pass the same
                // check, recursively; any other generic type is refused.
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    if (type.GetGenericTypeDefinition() != typeof(List<>))
                    {
                        return false;
                    }
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                if (type.IsPrimitive || type == typeof(string))
                {
                    return true;
                }
                // Any other type passes only if it is defined in the assembly of ToothRegionData
                // or in the assembly of Bitmap.
                return type.Assembly == typeof(ToothRegionData).Assembly
                    || type.Assembly == typeof(Bitmap).Assembly;
            }
        }

        /// <summary>
        /// 保存齿属性数据文件。
        /// </summary>
        /// <param name="data">牙齿数据实例。</param>
        /// <param name="fileName">保存文件名。</param>
        public static void Save(ToothRegionData data, string fileName)
        {
            Stream s = null;
            try
            {
                // FileMode.Create overwrites any existing file of that name before serializing.
                s = File.Open(fileName, FileMode.Create);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(s, data);
                s.Close();
            }
            catch
            {
                if (s != null)
                {
                    try
                    {
                        s.Close();
                    }
                    catch
                    {

                    }
                }
                // The stream is closed with any close error ignored, and the original exception
                // goes back to the caller.
                throw;
            }
        }


        /// <summary>
        /// 根据文件名称读取牙齿数据。
        /// </summary>
        /// <param name="filename">文件名称。</param>
        /// <returns>牙齿数据实例。</returns>
        public static ToothRegionData Load(string filename)
        {
            // A missing file gives null without an open attempt, the same result as a read or type
            // failure below.
            if (!File.Exists(filename))
            {
                return null;
            }            

            Stream s = null;
            ToothRegionData data = null;
            try
            {
                s = File.Open(filename, FileMode.Open);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ToothDataBinder();
                data = (ToothRegionData)formatter.Deserialize(s);
                s.Close();
            }
            catch
            {
                // Every failure, including a type refused by the binder or a failed cast, is
                // swallowed and reported as null.
                data = null;
                if (s != null)
                {
                    try
                    {
                        s.Close();
                    }
                    catch
                    {

                    }
                }
            }           
            return data;
        }

        /// <summary>
        /// 根据Stream实例读取牙齿数据。
        /// </summary>
        /// <param name="stream">Stream实例。</param>
        /// <returns>牙齿数据实例。</returns>
        public static ToothRegionData Load(System.IO.Stream stream)
        {
            if (stream == null)
            {
                return null;
            }

            ToothRegionData data = null;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ToothDataBinder();
                data = (ToothRegionData)formatter.Deserialize(stream);
                // The caller's stream is closed on both success and failure, so it cannot be
                // reused after this call.
                stream.Close();
            }
            catch
            {
                data = null;
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch
                    {

                    }
                }
            }
            return data;
        }
    }
}
