using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Forms on two threads at once fail under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MCC2CYREVO.Tests {
    public class Form1Tests : IDisposable {

        private readonly Form1 form;

        public Form1Tests() {
            form = new Form1(); // as Program.Main does; Show raises Load
            form.Show();
        }

        public void Dispose() {
            form.Dispose();
        }

        private T Field<T>(string name) {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void Start_PutsOutputTxtInProgramFolder() {
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "output.txt", Field<TextBox>("textBoxOutput").Text);
        }
    }
}
