using System;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using NUnit.Framework;
namespace TestCases
{
    public class TestLogin
    {
        IWebDriver m_driver;
        [SetUp]
        public void StartBrowser()
        {
            // start chrome driver
            string path = TestContext.Parameters["driverpath"];
            m_driver = new ChromeDriver(path);
        }
        [Test]
        public void Test()
        {
            // enter url
            string url = TestContext.Parameters["url"];
            // These values come from NUnit test run parameters.
            string user = TestContext.Parameters["user"];
            string pass = TestContext.Parameters["pass"];
            m_driver.Url = url;
            // maximaze window
            m_driver.Manage().Window.Maximize();
            // implicit wait
            m_driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(20);
            Console.WriteLine("Here");
            // find username field and type the user name
            m_driver.FindElement(By.XPath("//input[@id='LoginUser_UserName']")).SendKeys(user);
            // find password field and type the password
            m_driver.FindElement(By.XPath("//input[@id='LoginUser_Password']")).SendKeys(pass);
            // The login control is an anchor, not a form button, so it is clicked rather than
            // submitted.
            m_driver.FindElement(By.XPath("//a[@id='LoginUser_LoginButton']")).Click();
            Console.WriteLine("Done login!");
        }
        /// <summary>
        /// NUnit runs this after every test, including failed ones, so the browser and the driver
        /// process end either way.
        /// </summary>
        [TearDown]
        public void CloseBrowser()
        {
            m_driver.Quit();
        }
    }
}
