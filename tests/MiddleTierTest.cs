/*
 * Base class for tests that run against a MiddleTierServer on a loopback port. The constructor
 * asks the OS for a free port by starting a TcpListener on port 0, reads the assigned port and
 * releases it, then starts the server at that URL, publishes the URL in BRITEZA_MIDDLE_URL and
 * logs in as Admin. Dispose shuts the server down. The environment variable and the logged-in role
 * are process-wide state, so the assembly attribute turns off parallel test runs to keep tests
 * from overwriting each other's values. Small helpers build named objects and graph nodes and turn
 * results back into name lists for assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Object;
using MiddleTier;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Briteza.Pdm.WebServiceMgr.Tests
{
    /// <summary>
    /// Each test gets its own stand-in middle tier on a free loopback port, reached through
    /// BRITEZA_MIDDLE_URL, and logs in as a role of stubs/MiddleTier/rights.json.
    /// </summary>
    public abstract class MiddleTierTest : IDisposable
    {
        private readonly MiddleTierServer m_server;

        protected MiddleTierTest()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string strUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_server = new MiddleTierServer(strUrl);
            // The URL is set only after the server has been created, so code that reads the
            // variable finds a server at that address.
            Environment.SetEnvironmentVariable("BRITEZA_MIDDLE_URL", strUrl);
            Login("Admin");
        }

        public void Dispose()
        {
            m_server.Dispose();
        }

        /// <summary>
        /// Replaces the static current role, so it affects every later call in the process until
        /// the next Login.
        /// </summary>
        protected static void Login(string _strRoleName)
        {
            BritezaBaseLoginInfo.m_objCurUseRole = Obj("SysRole", _strRoleName);
        }

        /// <summary>
        /// Objects are told apart by their Name property, and the ID defaults to 0 when a test does
        /// not care about it.
        /// </summary>
        protected static BritezaObject Obj(string _strType, string _strName, long _lID = 0)
        {
            BritezaObject obj = new BritezaObject(_lID, _strType);
            obj.SetPropVal("Name", _strName);
            return obj;
        }

        protected static BritezaGraphNode Node(string _strType, string _strName)
        {
            return new BritezaGraphNode { entity = Obj(_strType, _strName) };
        }

        /// <summary>
        /// Keeps result order, so tests can compare names in sequence.
        /// </summary>
        protected static List<string> Names(IEnumerable<BritezaObject> _objs)
        {
            return _objs.Select(o => o.GetPropVal("Name")).ToList();
        }

        protected static List<string> Names(IEnumerable<BritezaGraphNode> _nodes)
        {
            return Names(_nodes.Select(n => n.entity));
        }
    }
}
