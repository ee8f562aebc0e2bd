// Stand-in for the OPOS control object, the host that loads a service object: it creates the
// <Device>SO of COMProxy.dll by its ProgId, calls OpenService(class, name, itself), then runs the
// commands it reads from standard input, one a line: a method of the SO's interface and its
// arguments ("quoted" when they hold blanks; property indexes by number or by their PIDX name). It
// prints each return value, the values of ref arguments (and element 0 of a string array argument,
// which is passed as a one-element array holding the word), ResultCode/ResultCodeExtended after a
// failure, the exception of a call that throws, and every event the SO hands it.
//   mono ControlObject.exe <ProgId> <DeviceClass> <DeviceName> [<ErrorResponse>]  < commands
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

public class ControlObject
{
    private readonly int errorResponse;

    public ControlObject(int errorResponse)
    {
        this.errorResponse = errorResponse;
    }

    public void SOData(int Status) { Console.WriteLine("event SOData({0})", Status); }

    public void SOStatusUpdate(int Data) { Console.WriteLine("event SOStatusUpdate({0})", Data); }

    public void SODirectIO(int EventNumber, ref int pData, ref string pString)
    {
        Console.WriteLine("event SODirectIO({0}, {1}, \"{2}\")", EventNumber, pData, pString);
    }

    public void SOError(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse)
    {
        Console.WriteLine("event SOError({0}, {1}, {2}, {3}) -> {4}", ResultCode, ResultCodeExtended, ErrorLocus, pErrorResponse, errorResponse);
        pErrorResponse = errorResponse;
    }

    public void SOOutputComplete(int OutputID) { Console.WriteLine("event SOOutputComplete({0})", OutputID); }

    static int Main(string[] args)
    {
        Type soType = typeof(COMProxy.SendEventToMCS).Assembly.GetTypes().First(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(p => p.Value == args[0]));
        Type indexes = typeof(ibm.pos.serviceobjects.constants.OPOS_Results).Assembly.GetType("ibm.pos.serviceobjects.constants.OPOS_" + args[1]);
        object so = Activator.CreateInstance(soType);
        Console.WriteLine("OpenService -> {0}", soType.GetMethod("OpenService").Invoke(so, new object[] { args[1], args[2], new ControlObject(args.Length > 3 ? int.Parse(args[3]) : 12) }));

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            MethodInfo method = soType.GetMethods().FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
            if (method == null)
            {
                Console.WriteLine("{0}: no such method with {1} arguments", words[0], words.Length - 1);
                continue;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType.IsByRef ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType;
                if (parameters[i].Name == "PropIndex" && !char.IsDigit(words[i + 1][0]) && words[i + 1][0] != '-')
                    values[i] = (int)Enum.Parse(indexes, words[i + 1]);
                else if (type == typeof(decimal))
                    values[i] = decimal.Parse(words[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                else if (type == typeof(string[]))
                    values[i] = new string[] { words[i + 1] };
                else
                    values[i] = Convert.ChangeType(words[i + 1], type);
            }
            object result;
            try
            {
                result = method.Invoke(so, values);
            }
            catch (TargetInvocationException e)
            {
                // COM hands the exception to the control object as a failed call; the application goes on.
                Console.WriteLine("{0} -> {1}: {2}", line.Trim(), e.InnerException.GetType().FullName, e.InnerException.Message);
                continue;
            }
            Console.WriteLine("{0} -> {1}", line.Trim(), method.ReturnType == typeof(void) ? "done" : result);
            for (int i = 0; i < parameters.Length; i++)
                if (parameters[i].ParameterType.IsByRef || values[i] is string[])
                    Console.WriteLine("  {0} = {1}", parameters[i].Name, values[i] is string[] ? ((string[])values[i])[0] : values[i]);
            int resultCode = (int)soType.GetMethod("GetPropertyNumber").Invoke(so, new object[] { 6 });
            if (resultCode != 0)
                Console.WriteLine("  ResultCode = {0}, ResultCodeExtended = {1}", resultCode, soType.GetMethod("GetPropertyNumber").Invoke(so, new object[] { 7 }));
        }
        return 0;
    }
}
