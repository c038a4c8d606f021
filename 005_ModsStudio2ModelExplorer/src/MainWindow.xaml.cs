/*
 * Main window code-behind that turns button clicks into calls on a MainViewModel, which is also
 * the window's DataContext. Each handler that changes loaded files or the model then calls
 * UpdateEditingControls, because the enabled state of the editing controls comes from the view
 * model's flags and from AppState's activation flag rather than from bindings. Editing handlers
 * check activation again before acting, and tree selection is copied into the view model so the
 * remove handlers know which look or variant to target. A subscription to AppState refreshes the
 * controls when activation changes after startup.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using ModsStudio2ModelExplorer.ViewModels;

namespace ModsStudio2ModelExplorer
{
    public partial class MainWindow : Window
    {
        private readonly MainViewModel _viewModel;

        public MainWindow()
        {
            InitializeComponent();
            _viewModel = new MainViewModel();
            DataContext = _viewModel;
            // This must come after the view model is created, because the refresh reads
            // HasUnsavedChanges and HasAnyFileLoaded from it.
            UpdateEditingControls();

            // Update controls when activation state changes
            AppState.Instance.PropertyChanged += (s, e) =>
            {
                // The ActivationValid setter also raises StatusBarVersion and IsReadOnly, so
                // filtering on one name refreshes the controls once per change instead of three
                // times. App sets this flag in its Startup handler and in a BackgroundWorker
                // completion handler.
                if (e.PropertyName == nameof(AppState.ActivationValid))
                {
                    UpdateEditingControls();
                }
            };
        }

        /// <summary>
        /// Recomputes the enabled state from scratch each time; nothing here listens to the view
        /// model, so callers must invoke it after any change. Example: activated, a file loaded, no
        /// edits gives Save disabled and Save As enabled; without activation all four are disabled.
        /// </summary>
        private void UpdateEditingControls()
        {
            bool proValid = AppState.Instance.ActivationValid;
            
            // Disable editing when activation is invalid
            tbLooks.IsEnabled = proValid;
            tbVariants.IsEnabled = proValid;
            butSave.IsEnabled = proValid && _viewModel.HasUnsavedChanges;
            butSaveAs.IsEnabled = proValid && _viewModel.HasAnyFileLoaded;
        }

        private void butOpenPmd_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog
            {
                Title = "Open PMD file",
                Filter = "SCS PMD files (*.pmd)|*.pmd"
            };

            // Cancelling the dialog leaves the view model and controls untouched.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // If LoadPmd throws, the refresh is skipped and the error is shown; the view
                    // model keeps whatever state LoadPmd left.
                    _viewModel.LoadPmd(dialog.FileName);
                    UpdateEditingControls();
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Failed to load PMD file:\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void butOpenPmc_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog
            {
                Title = "Open PMC file",
                Filter = "SCS PMC files (*.pmc)|*.pmc"
            };

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Works the same way as the PMD handler, only with the PMC loader and filter.
                    _viewModel.LoadPmc(dialog.FileName);
                    UpdateEditingControls();
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Failed to load PMC file:\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void butOpenPmg_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog
            {
                Title = "Open PMG file",
                Filter = "SCS PMG files (*.pmg)|*.pmg"
            };

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Any exception from LoadPmg is reported in a message box instead of being
                    // propagated to the dispatcher.
                    _viewModel.LoadPmg(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Failed to load PMG file:\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void butSave_Click(object sender, RoutedEventArgs e)
        {
            // The check is repeated here because the handler itself does not rely on the button
            // being disabled.
            if (!AppState.Instance.ActivationValid)
            {
                MessageBox.Show("Saving requires a Pro license.", "Pro Required", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            try
            {
                _viewModel.SaveAll();
                // After a save HasUnsavedChanges should change, so the Save button state is
                // recomputed.
                UpdateEditingControls();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to save files:\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void butSaveAs_Click(object sender, RoutedEventArgs e)
        {
            if (!AppState.Instance.ActivationValid)
            {
                MessageBox.Show("Saving requires a Pro license.", "Pro Required", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The suggested name is only the file name part: a loaded "C:\mods\cab.pmd" suggests
            // "cab.pmd", and with no PMD path it falls back to "model.pmd".
            var dialog = new System.Windows.Forms.SaveFileDialog
            {
                Title = "Save PMD file as",
                Filter = "SCS PMD files (*.pmd)|*.pmd",
                FileName = System.IO.Path.GetFileName(_viewModel.PmdFilePath ?? "model.pmd")
            };

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    string? pmcPath = null;
                    // The companion PMC goes next to the chosen PMD with the same base name, for
                    // example "D:\out\cab.pmd" gives "D:\out\cab.pmc"; it stays null when no PMC
                    // is loaded.
                    if (_viewModel.HasPmcLoaded)
                    {
                        pmcPath = System.IO.Path.ChangeExtension(dialog.FileName, ".pmc");
                    }

                    _viewModel.SaveAs(dialog.FileName, pmcPath);
                    UpdateEditingControls();
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Failed to save files:\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void butClose_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation is asked only when there are unsaved edits; any answer other than Yes
            // aborts and keeps everything loaded.
            if (_viewModel.HasUnsavedChanges)
            {
                var result = MessageBox.Show(
                    "You have unsaved changes. Close anyway?",
                    "Unsaved Changes",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (result != MessageBoxResult.Yes) return;
            }

            _viewModel.CloseAll();
            UpdateEditingControls();
        }

        private void butAddLook_Click(object sender, RoutedEventArgs e)
        {
            if (!AppState.Instance.ActivationValid)
            {
                MessageBox.Show("Adding looks requires a Pro license.", "Pro Required", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            var input = PromptForInput("Add Look", "Enter look name:");
            // PromptForInput returns null when the prompt is dismissed without OK, and
            // whitespace-only names are rejected here, so neither reaches AddLook.
            if (!string.IsNullOrWhiteSpace(input))
            {
                _viewModel.AddLook(input);
                UpdateEditingControls();
            }
        }

        private void butRemoveLook_Click(object sender, RoutedEventArgs e)
        {
            if (!AppState.Instance.ActivationValid)
            {
                MessageBox.Show("Removing looks requires a Pro license.", "Pro Required", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // SelectedNode is set by treeModel_SelectedItemChanged; the pattern match also rejects
            // a selected variant or other node type, which falls through to the hint message.
            if (_viewModel.SelectedNode is LookNode lookNode)
            {
                var result = MessageBox.Show(
                    $"Remove look '{lookNode.Name}'?\nThis will also update the companion PMC file if loaded.",
                    "Confirm Remove",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // The look is removed by its LookIndex, not by its display name.
                    _viewModel.RemoveLook(lookNode.LookIndex);
                    UpdateEditingControls();
                }
            }
            else
            {
                MessageBox.Show("Please select a look in the tree view first.", "No Look Selected", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void butRemoveVariant_Click(object sender, RoutedEventArgs e)
        {
            if (!AppState.Instance.ActivationValid)
            {
                MessageBox.Show("Removing variants requires a Pro license.", "Pro Required", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Mirrors look removal; only a VariantNode selection is accepted, and its VariantIndex
            // is passed on.
            if (_viewModel.SelectedNode is VariantNode variantNode)
            {
                var result = MessageBox.Show(
                    $"Remove variant '{variantNode.Name}'?\nThis will also update the companion PMC file if loaded.",
                    "Confirm Remove",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    _viewModel.RemoveVariant(variantNode.VariantIndex);
                    UpdateEditingControls();
                }
            }
            else
            {
                MessageBox.Show("Please select a variant in the tree view first.", "No Variant Selected", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void treeModel_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A null or non-TreeNodeViewModel value, such as when the selection is cleared, leaves
            // the previous SelectedNode in place.
            if (e.NewValue is TreeNodeViewModel node)
            {
                _viewModel.SelectedNode = node;
            }
        }

        /// <summary>
        /// Builds a small modal window in code: prompt, text box and an OK button in three
        /// auto-sized rows. It returns the typed text only when OK sets DialogResult to true;
        /// closing the window any other way makes ShowDialog return false, so the result is null.
        /// </summary>
        private string? PromptForInput(string title, string prompt)
        {
            var dialog = new Window
            {
                Title = title,
                Width = 350,
                Height = 150,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = this,
                ResizeMode = ResizeMode.NoResize
            };

            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var promptText = new TextBlock { Text = prompt, Margin = new Thickness(10) };
            Grid.SetRow(promptText, 0);
            grid.Children.Add(promptText);

            var textBox = new TextBox { Margin = new Thickness(10, 0, 10, 0) };
            Grid.SetRow(textBox, 1);
            grid.Children.Add(textBox);

            // IsDefault lets Enter in the text box act as OK.
            var button = new Button
            {
                Content = "OK",
                Width = 80,
                Margin = new Thickness(10),
                HorizontalAlignment = HorizontalAlignment.Right,
                IsDefault = true
            };
            button.Click += (s, e) => { dialog.DialogResult = true; dialog.Close(); };
            Grid.SetRow(button, 2);
            grid.Children.Add(button);

            dialog.Content = grid;
            textBox.Focus();
            return dialog.ShowDialog() == true ? textBox.Text : null;
        }
    }
}
